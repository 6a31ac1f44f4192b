/*
 * Empty component that adds no behavior to its object.
 */
using UnityEngine;

public class ui_cargoPanel : MonoBehaviour
{
	
}
