/*
 * Gender enum for Google profiles; Unknown is zero, which is the enum's default value.
 */
using UnityEngine;


public enum GoogleGender {
	Unknown,
	Male,
	Female
}
