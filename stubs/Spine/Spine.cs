// Stand-in for the Spine runtime (a skeleton renderer): animation state and track entries; no animation ever plays, so Complete never fires.
namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class TrackEntry
    {
    }

    public class AnimationState
    {
        public float TimeScale { get; set; } = 1f;

        public event TrackEntryDelegate Complete;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return new TrackEntry();
        }

        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration)
        {
            return new TrackEntry();
        }

        public void ClearTracks()
        {
        }
    }
}

namespace Spine.Unity
{
    using UnityEngine;

    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();
    }

    // Marks a string field as a Spine animation name in the editor.
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SpineAnimation : System.Attribute
    {
    }
}
