/*
 * Holder for a single list of integers, arr_elem_sp.
 */
using System.Collections.Generic;

public class ElementValues
{
    public List<int> arr_elem_sp = new List<int>();
}
