/*
 * Sets an animator integer from a caller-given index, then destroys the whole object four seconds
 * later.
 */
using UnityEngine;

public class EnemieDeadTransparentFade : MonoBehaviour
{
	public Animator animator;

	public void show(int ind)
	{
		animator.SetInteger("intPar", ind);
		// Each call starts its own timer.
		StartCoroutine(destroyNumerator());
	}

	private System.Collections.IEnumerator destroyNumerator()
	{
		yield return new WaitForSeconds(4f);
		Destroy(gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
