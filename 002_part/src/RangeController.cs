using System;
using UnityEngine;

[Serializable]
public class RangeController : MonoBehaviour {
  public RangeController() {}

  /// <summary>
  /// Unity raises this only if one collider is a trigger and one object has a Rigidbody.
  /// </summary>
  public virtual void OnTriggerEnter(Collider other) {
    // Only objects tagged "enemy" are notified; other colliders are ignored.
    if (other.gameObject.tag == "enemy") {
      EnemyPlaneAI component =
        (EnemyPlaneAI) other.gameObject.GetComponent(typeof(EnemyPlaneAI));
      component.isInRange();
    }
  }

  public virtual void OnTriggerExit(Collider other) {
    if (other.gameObject.tag == "enemy") {
      EnemyPlaneAI component =
        (EnemyPlaneAI) other.gameObject.GetComponent(typeof(EnemyPlaneAI));
      component.isOutOfRange();
    }
  }

  public virtual void Main() {}
}
