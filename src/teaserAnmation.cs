/*
 * Loops both idle clips and puts the mutoid's attack on a higher layer than its idle; after 4
 * seconds, attack is blended in over the looping idle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class teaserAnmation : MonoBehaviour
{
	public  Animation mutoidAnim;

	public  Animation miniBossAnim;

	public virtual IEnumerator Start()
	{
		miniBossAnim["idle"].wrapMode = WrapMode.Loop;
		mutoidAnim["idle"].wrapMode = WrapMode.Loop;
		mutoidAnim["idle"].layer = 1;
		mutoidAnim["attack"].layer = 2;
		yield return new WaitForSeconds(4);
		mutoidAnim.Blend("attack");
	}
}
