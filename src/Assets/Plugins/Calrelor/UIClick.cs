/*
 * Declares UIClick as a subclass of UIClickEvent that adds no members.
 */
using UnityEngine;

public class UIClick : UIClickEvent {

}
