/*
 * On Start, broadcasts LoadSystem with "Skeletal System" as its argument, then logs.
 */
using UnityEngine;

public class Autoload : MonoBehaviour {

  void Start()
  {
    Messenger<string>.Broadcast("LoadSystem", "Skeletal System");

    Debug.Log("Message Sent");
  }

}
