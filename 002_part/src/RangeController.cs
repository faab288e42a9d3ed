/*
 * Relays trigger entries and exits by objects tagged "enemy" to their EnemyPlaneAI, calling
 * isInRange on entry and isOutOfRange on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class RangeController : MonoBehaviour {
  public virtual void OnTriggerEnter(Collider other) {
    if (other.gameObject.tag == "enemy") {
      // Every enemy-tagged collider must carry EnemyPlaneAI; otherwise GetComponent returns null
      // and the next call throws.
      EnemyPlaneAI enemy = other.gameObject.GetComponent<EnemyPlaneAI>();
      enemy.isInRange();
    }
  }

  public virtual void OnTriggerExit(Collider other) {
    if (other.gameObject.tag == "enemy") {
      EnemyPlaneAI enemy = other.gameObject.GetComponent<EnemyPlaneAI>();
      enemy.isOutOfRange();
    }
  }

  public virtual void Main() {}
}
