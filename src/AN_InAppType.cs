/*
 * One enum classifying an in-app product as consumable, non-consumable or subscription.
 */
using UnityEngine;

public enum AN_InAppType {
	Consumable,
	NonConsumable,
	Subscription
}
