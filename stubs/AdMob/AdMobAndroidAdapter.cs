// Stand-in for the ad service's Android adapter: it does nothing.
using UnityEngine;

public class AdMobAndroidAdapter : MonoBehaviour
{
}
