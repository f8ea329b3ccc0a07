/*
 * On each state entry, sets the animator's Offset float to a random time between 0 and the state's
 * length.
 */
using System;
using UnityEngine;

public class StateRandomOffset : StateMachineBehaviour
{
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetFloat(AnimatorOffset, UnityEngine.Random.Range(0.0f, stateInfo.length));
	}

	static int AnimatorOffset = Animator.StringToHash("Offset");
}
