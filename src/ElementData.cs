/*
 * Serializable element counters, all zero until set elsewhere.
 */
using System;

[Serializable]
public class ElementData
{
	public int n_availElements;
	public int n_usedElements;
	public int n_countElements;

	public ElementData ()
	{

	}
}
