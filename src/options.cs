using UnityEngine;using System.Collections;[System.Serializable]
 public class options:MonoBehaviour{public 
 TextMesh resolution;public
 options(){}public virtual
 void Start(){Resolution[]
 x=(Screen.resolutions);int
 B=0;int
 ed=((System.Array)x).Length;for(;B<ed;B++)print(
 string.Empty+x[B].width+
 "x"+x[B].height);showRes();}public virtual
 void Update(){}public virtual
 void showRes(){Resolution[]
 x=(Screen.resolutions);int
 B=0;int
 ed=((System.Array)x).Length;for(;B<ed;B++)print(
 string.Empty+x[B].width+
 "x"+x[B].height);resolution.text=(string.Empty+x[0].width+"x")+x[0].height;}}
