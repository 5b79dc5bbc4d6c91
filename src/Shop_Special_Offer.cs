/*
 * An empty component with no fields or behaviour of its own.
 */
using UnityEngine;

public class Shop_Special_Offer : MonoBehaviour {
}
