/*
 * Holds per-weapon settings in public fields; it has no methods, so other scripts read and set
 * them.
 */
using UnityEngine;
public class WeaponMod : MonoBehaviour {
    public bool isProjectile;
    public WeaponType weaponType;
    public bool isSpell;
    public Transform bowControler;
    public Transform projectile;
    public Transform projectileFiringLoc;
    /// <summary>
    /// These are value types, so they stay fixed when bowControler moves.
    /// </summary>
    public Vector3 bowControllerOriginalPosition;
    public Quaternion bowControllerOriginalRotation;
    public Transform[] EffectsOnCollision;
    public bool noWooshSound;
    public bool oneTimeWeapon;
    public bool onlyBodyPartCollision;
}
