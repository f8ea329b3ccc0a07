/*
 * On each state entry, writes a random value from 0 to 1 into the animator's Random float
 * parameter.
 */
using System;
using UnityEngine;

public class StateRandom : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetFloat(AnimatorRandom, UnityEngine.Random.Range(0.0f, 1.0f));
	}

	static int AnimatorRandom = Animator.StringToHash("Random");
}
