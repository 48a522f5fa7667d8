using UnityEngine;using System.Collections;[System.Serializable]
 public class orbLocation:MonoBehaviour{public 
 GameObject Orb;public virtual
 void Start(){GameObject
 D=(((GameObject)Object.Instantiate(Orb,((Component)this).transform.position,((Component)this).transform.rotation)));}public virtual
 void OnDrawGizmos(){Gizmos.DrawIcon(((Component)this).transform.position,
 "gizmoOrb.PSD");}}
