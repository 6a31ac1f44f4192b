using UnityEngine;

/// <summary>
/// Every entry into the animator state it is attached to plays both sounds, whichever transition
/// led there.
/// </summary>
public class littlePrinceAniControl : StateMachineBehaviour {

	// OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		Singleton<SoundManager>.Instance.playSound ("snap", 1.1f);
		Singleton<SoundManager>.Instance.playSound ("쿵", 1.5f);

	}
	
	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	}

}
