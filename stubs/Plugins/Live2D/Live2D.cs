// Stand-in for the Live2D Cubism 2 SDK (namespace live2d): keeps the model data, textures and motions it is given; draws nothing.
using System.Collections.Generic;
using UnityEngine;

namespace live2d
{
    public class Live2D
    {
        internal static bool initialized;

        public static void init()
        {
            initialized = true;
        }
    }

    // The moc data is kept but not parsed, so the canvas has a fixed placeholder width.
    public class Live2DModelUnity
    {
        private const float PlaceholderCanvasWidth = 1000f;

        internal byte[] mocData;
        internal readonly Dictionary<int, Texture2D> textures = new Dictionary<int, Texture2D>();
        internal Matrix4x4 matrix;
        internal int updateCount;
        internal int drawCount;

        public static Live2DModelUnity loadModel(byte[] buf)
        {
            return new Live2DModelUnity { mocData = buf };
        }

        public void setTexture(int no, Texture2D texture)
        {
            textures[no] = texture;
        }

        public void setMatrix(Matrix4x4 m)
        {
            matrix = m;
        }

        public float getCanvasWidth()
        {
            return PlaceholderCanvasWidth;
        }

        public void update()
        {
            updateCount++;
        }

        public void draw()
        {
            drawCount++;
        }
    }

    public abstract class AMotion
    {
    }

    // The motion data is kept but not parsed, so a motion has no length.
    public class Live2DMotion : AMotion
    {
        internal byte[] motionData;

        public static Live2DMotion loadMotion(byte[] buf)
        {
            return new Live2DMotion { motionData = buf };
        }
    }

    // Plays one motion at a time; a motion without length finishes at its first update.
    public class MotionQueueManager
    {
        internal AMotion current;
        private bool finished = true;

        public void startMotion(AMotion motion, bool autoDelete)
        {
            current = motion;
            finished = motion == null;
        }

        public void updateParam(Live2DModelUnity model)
        {
            if (current != null)
            {
                finished = true;
            }
        }

        public bool isFinished()
        {
            return finished;
        }
    }
}
