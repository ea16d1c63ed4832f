/*
 * At Start, caps the frame rate at 60. On a 1024×768 screen it sets the main camera's orthographic
 * size to 17; on any other screen it requests 960×640 full screen.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingIniciales1 : MonoBehaviour
{
    public SettingIniciales1()
    {
    }

    public virtual void Start()
    {
        Application.targetFrameRate = 60;
        if (Screen.width == 1024 && Screen.height == 768)
            Camera.main.camera.orthographicSize = 17f;
        else if (Screen.width == 1136 && Screen.height == 640)
            Screen.SetResolution(960, 640, true);
        else
            Screen.SetResolution(960, 640, true);
    }

    public virtual void Main()
    {
    }

}
