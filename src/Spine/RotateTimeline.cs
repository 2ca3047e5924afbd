/*
 * Drives one bone's rotation from keyframes stored as [time, angle] pairs in a flat array. Apply
 * leaves the bone alone before the first key and holds the last key after the end. Between keys it
 * eases through the inherited curve, always turning the shorter way round the circle, and blends
 * the result into the bone by alpha.
 */
using System.Collections.Generic;

namespace Spine {
    public class RotateTimeline : CurveTimeline {
        internal int boneIndex;

        protected const int PREV_FRAME_TIME = -2;
        protected const int FRAME_VALUE = 1;
        internal float[] frames;

        public int BoneIndex {
            get { return boneIndex; }
            set { this.boneIndex = value; }
        }

        public float[] Frames {
            get { return frames; }
            set { frames = value; }
        }

        public RotateTimeline (int frameCount)
            : base(frameCount) {
            // Two floats per keyframe, so three keys need six slots.
            frames = new float[frameCount << 1];
        }

        /// <summary>Sets the time and angle of the specified keyframe.</summary>
        public void SetFrame (int frameIndex, float time, float angle) {
            // Key 3 lands at slot 6 (its time), with its angle at slot 7.
            frameIndex <<= 1;
            frames[frameIndex] = time;
            frames[frameIndex + FRAME_VALUE] = angle;
        }

        override public void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha) {
            float[] frames = this.frames;
            if (time < frames[0]) return; // Time is before first frame.

            Bone bone = skeleton.bones[boneIndex];

            if (time >= frames[frames.Length - 2]) { // Time is after last frame.
                // Keyed angles are offsets from the setup rotation. The gap to the current
                // rotation is wrapped into [-180, 180] so the bone turns the short way.
                float amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
                while (amount > 180) amount -= 360;
                while (amount < -180) amount += 360;

                bone.rotation += amount * alpha;
                return;
            }

            // Interpolate between the previous frame and the current frame.
            int frameIndex = Animation.binarySearch(frames, time, 2);
            float prevFrameValue = frames[frameIndex - 1];
            float frameTime = frames[frameIndex];
            // This is the fraction of the way from the previous key to this one. For example, keys
            // at 1 and 2 with time 1.25 give 0.25.
            float percent = 1 - (time - frameTime) / (frames[frameIndex + PREV_FRAME_TIME] - frameTime);
            percent = GetCurvePercent((frameIndex >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

            // Wrapping the key-to-key change means going from 350 to 10 degrees moves +20 rather
            // than -340.
            float amount2 = frames[frameIndex + FRAME_VALUE] - prevFrameValue;
            while (amount2 > 180)
                amount2 -= 360;
            while (amount2 < -180)
                amount2 += 360;
            // The interpolated target is wrapped again against the bone's current rotation before
            // being scaled by alpha.
            amount2 = bone.data.rotation + (prevFrameValue + amount2 * percent) - bone.rotation;
            while (amount2 > 180)
                amount2 -= 360;
            while (amount2 < -180)
                amount2 += 360;
            bone.rotation += amount2 * alpha;
        }
    }
}
