/*
 * Scales one bone from keyframes laid out as [time, x, y] triples, reusing the translate
 * timeline's storage and bone index. Keyed values multiply the setup scale, and the result is
 * blended into the current scale by alpha.
 */
using System.Collections.Generic;

namespace Spine {
    public class ScaleTimeline : TranslateTimeline {
        public ScaleTimeline (int frameCount)
            : base(frameCount) {
        }

        override public void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha) {
            float[] frames = this.frames;
            if (time < frames[0]) return; // Time is before first frame.

            Bone bone = skeleton.bones[boneIndex];

            if (time >= frames[frames.Length - 3]) { // Time is after last frame.
                bone.scaleX += (bone.data.scaleX * frames[frames.Length - 2] - bone.scaleX) * alpha;
                bone.scaleY += (bone.data.scaleY * frames[frames.Length - 1] - bone.scaleY) * alpha;
                return;
            }

            // Interpolate between the previous frame and the current frame.
            int frameIndex = Animation.binarySearch(frames, time, 3);
            float prevFrameX = frames[frameIndex - 2];
            float prevFrameY = frames[frameIndex - 1];
            float frameTime = frames[frameIndex];
            float percent = 1 - (time - frameTime) / (frames[frameIndex - 3] - frameTime);
            // The previous key's index, found by dividing its slot by three, selects that key's
            // curve.
            percent = GetCurvePercent(frameIndex / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

            // For example, setup 2, keys 1 to 1.5 and percent 0.5 give a target of 2.5. From a
            // current 2 with alpha 0.5, the result is 2.25.
            bone.scaleX += (bone.data.scaleX * (prevFrameX + (frames[frameIndex + 1] - prevFrameX) * percent) - bone.scaleX) * alpha;
            bone.scaleY += (bone.data.scaleY * (prevFrameY + (frames[frameIndex + 2] - prevFrameY) * percent) - bone.scaleY) * alpha;
        }
    }
}
