/*
 * On Awake, compares the screen's aspect ratio with 1280:720 and, for narrower screens only, sets
 * the orthographic size of the Camera on this GameObject.
 */
using UnityEngine;

public class test1 : MonoBehaviour {
    private float device_width;  //设备的宽度
    private float device_height; //设备的高度
    private float standard_width = 1280.0f;  //美术提供的标准动画图的宽度
    private float standard_height = 720.0f;  //美术提供的标准动画图的高度

    private void Awake() {
        device_width = Screen.width;
        device_height = Screen.height;
        SetCameraSize();
    }

    private void SetCameraSize() //仅仅针对于设备分辨率宽高比小于标准比例的情况
    {
        float camera_size = 0f;    //相机的缩放系数
        float view_proportion = standard_width / standard_height;    //美术标准动画图显示的比例
        float device_proportion = device_width / device_height;    //设备宽高比例
        if (device_proportion < view_proportion) {
            // Example: 1024x768 gives 1.333, so the size becomes 1.778 / 1.333, about 1.333; equal
            // or wider ratios change nothing.
            camera_size = view_proportion / device_proportion;
            GetComponent<Camera>().orthographicSize = camera_size;
        }
    }
}
