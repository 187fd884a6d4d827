/*
 * Stops playback either on a legacy Animation component or on an Animator, depending on
 * _targetType. The target, and for Animation also the clip, is read from its Variable first, with
 * the serialized field as the fallback. The Animation path stops one named clip, while the
 * Animator path switches the component off.
 */
using UnityEngine;

namespace PelreLia
{
    [AddComponentMenu("")]
    [Help("en",
        "Stops the playback of the specified animation (Animation or Animator).")]
    [Help("es",
        "Detiene la reproducción de la animación (Animation o Animator) especificada.")]
    public sealed class StopAnimation : Action
    {
        [SerializeField] TargetType _targetType;
        
        [SerializeField] Animation _anim;
        [SerializeField] Variable _animVar;

        [SerializeField] AnimationClip _clip;
        [SerializeField] Variable _clipVar;
        [SerializeField] int _clipIndex;
        [SerializeField] string _clipName = "";

        [SerializeField] Animator _animator;
        [SerializeField] Variable _animatorVar;

        public enum TargetType
        {
            Animation,
            Animator,
        }

        public new Animation target
        {
            get { return _animVar.GetComponent<Animation>(_anim); }
        }

        public AnimationClip clip
        {
            get { return VariableExt.GetValue(_clipVar, _clip) as AnimationClip; }
        }

        public new Animator animator
        {
            get { return _animatorVar.GetComponent<Animator>(_animator); }
        }

        protected override void OnExecute()
        {
            switch (_targetType)
            {
                case TargetType.Animation:
                    Execute(target, clip);
                    break;
                case TargetType.Animator:
                    Execute(animator);
                    break;
            }
        }

        /// <summary>
        /// The clip to stop is the given one or, when none is given, the Animation's default clip.
        /// If both are missing, nothing happens. Only the state with that clip's name is stopped.
        /// </summary>
        public static void Execute(Animation animation, AnimationClip clip)
        {
            if (animation == null)
                return;

            if (clip == null && animation.clip == null)
                return;

            animation.Stop(clip != null ? clip.name : animation.clip.name);
        }

        /// <summary>
        /// This path makes no stop call on the Animator. Setting enabled to false halts it, and it
        /// stays off until something enables it again.
        /// </summary>
        public static void Execute(Animator animator)
        {
            if (animator == null)
                return;

            animator.enabled = false;
        }

        /// <summary>
        /// When delegated, this action is skipped instead of run.
        /// </summary>
        protected override void OnDelegate()
        {
            Skip();
        }
    }
}
