/*
 * Caches Animator hash IDs for state names and defines the state-machine behaviour that
 * AnimatorManager.Init links back to the manager; its enter and exit hooks have empty bodies.
 */
using UnityEngine;

public class AnimatorNameDefine
{
    /// <summary>
    /// StringToHash runs once when the class is initialised, so later comparisons against state
    /// hashes need no string work.
    /// </summary>
    public static readonly int RunState = Animator.StringToHash("Run");
    public static readonly int Attack1State = Animator.StringToHash("Attack1");
    public static readonly int Attack2State = Animator.StringToHash("Attack2");
    public static readonly int Attack3State = Animator.StringToHash("Attack3");
}

public class AnimatorStateCallBack : StateMachineBehaviour
{
    /// <summary>
    /// Hidden in the Inspector because AnimatorManager.Init assigns the reference at runtime.
    /// </summary>
    [HideInInspector]
    public AnimatorManager animatorController;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
