/*
 * When the Player enters, finds the object named cam2 and calls a follow method on its
 * cameraWithYoffset for each set flag.
 */
using UnityEngine;

[System.Serializable]
public partial class triggerCameraFollow : MonoBehaviour
{
	public  bool cameraFollow1;

	public  bool cameraFollow2;

	public  bool cameraFollow3;

	public  GameObject target;

	public triggerCameraFollow()
	{
		cameraFollow1 = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			target = GameObject.Find("cam2");
			cameraWithYoffset camScript = (cameraWithYoffset) target.GetComponent(typeof(cameraWithYoffset));
// Flags are checked in the order 1, 2, 3 and every set one is called, so with several set the
// highest runs last; cameraFollow1 starts true.
if (cameraFollow1) {
				camScript.followPlatform1();
			}

if (cameraFollow2) {
				camScript.followPlatform2();
			}

if (cameraFollow3) {
				camScript.followPlatform3();
			}
		}
	}
}
