// Stand-in for the Live2D Cubism 2 SDK (namespace live2d): keeps the textures set on a model and the motion started; draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace live2d
{
    public class Live2D
    {
        public static void init()
        {
        }
    }

    // The moc data is not parsed, so the canvas has a fixed placeholder width.
    public class Live2DModelUnity
    {
        // By texture number.
        public readonly Dictionary<int, Texture2D> textures = new Dictionary<int, Texture2D>();

        public static Live2DModelUnity loadModel(byte[] buf)
        {
            return new Live2DModelUnity();
        }

        public void setTexture(int no, Texture2D texture)
        {
            textures[no] = texture;
        }

        public void setMatrix(Matrix4x4 m)
        {
        }

        public float getCanvasWidth()
        {
            return 1000f;
        }

        public void update()
        {
        }

        public void draw()
        {
        }
    }

    public abstract class AMotion
    {
    }

    // The motion data is kept, not parsed, so a motion has no length.
    public class Live2DMotion : AMotion
    {
        public byte[] data;

        public static Live2DMotion loadMotion(byte[] buf)
        {
            return new Live2DMotion { data = buf };
        }
    }

    // A motion without length finishes at its first update; the last one started stays current.
    public class MotionQueueManager
    {
        private bool finished = true;
        public AMotion motion;

        public void startMotion(AMotion motion, bool autoDelete)
        {
            this.motion = motion;
            finished = motion == null;
        }

        public void updateParam(Live2DModelUnity model)
        {
            finished = true;
        }

        public bool isFinished()
        {
            return finished;
        }
    }
}
