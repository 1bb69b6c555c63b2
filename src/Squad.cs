/*
 * Unity component holding public squad data fields, with no behavior of its own.
 */
using UnityEngine;

public class Squad : MonoBehaviour {

  public string faction;
  public int minMapLevel;
  public int maxMapLevel;
  public Transform[] units;
  public bool isArchers;
  public bool isHard;

}
