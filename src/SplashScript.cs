/*
 * Only holds a static flag, which the menu test expects start-up to set.
 */
using UnityEngine;

public class SplashScript : MonoBehaviour {

	public static bool isMenuShown;
}
