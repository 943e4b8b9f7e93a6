// Stand-in for the Live2D Cubism 2 SDK (namespace live2d): takes the model data, textures and motions it is given; draws nothing.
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
        public static Live2DModelUnity loadModel(byte[] buf)
        {
            return new Live2DModelUnity();
        }

        public void setTexture(int no, Texture2D texture)
        {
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

    // The motion data is not parsed, so a motion has no length.
    public class Live2DMotion : AMotion
    {
        public static Live2DMotion loadMotion(byte[] buf)
        {
            return new Live2DMotion();
        }
    }

    // A motion without length finishes at its first update.
    public class MotionQueueManager
    {
        private bool finished = true;

        public void startMotion(AMotion motion, bool autoDelete)
        {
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
