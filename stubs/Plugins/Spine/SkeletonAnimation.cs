// Stand-in for the Spine runtime's SkeletonAnimation component and AnimationState: keeps which animation plays on each track.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    /// <summary>
    /// A Spine skeleton on a GameObject. The stand-in draws nothing; its state records the
    /// animation set on each track (the code imports only <c>Spine</c>, so the component is here).
    /// </summary>
    public class SkeletonAnimation : MonoBehaviour
    {
        public AnimationState state = new AnimationState();
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        /// <summary>Plays <paramref name="animationName"/> on the track at once, replacing what played there.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry { animationName = animationName, loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }
    }

    /// <summary>One animation playing on a track.</summary>
    public class TrackEntry
    {
        internal string animationName;
        internal bool loop;
    }
}
