/*
 * At Start, caps the frame rate at 60 and mutes the main camera's audio when the first XML setting
 * equals "0". Update then removes the component once Time.fixedTime exceeds tiempo by more than
 * 0.1 s.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingIniciales : MonoBehaviour
{
    public XMLStarterMenuPrincipal xmlStarter;
    public float tiempo;
    public int plataforma;

    public SettingIniciales()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        Application.targetFrameRate = 60;
        if (this.xmlStarter.settings[0] == "0")
            Camera.main.audio.volume = 0;
    }

    public virtual void Update()
    {
        // With tiempo left at 0, the component is destroyed on the first Update after 0.1 s of
        // fixed time.
        if (Time.fixedTime - this.tiempo <= 0.1f)
            return;
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Plataforma()
    {
        // Maps the runtime to 1 for iPhone, 2 for Android and 0 for anything else.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            this.plataforma = 1;
        else if (Application.platform == RuntimePlatform.Android)
            this.plataforma = 2;
        else
            this.plataforma = 0;
    }

    public virtual void Main()
    {
    }

}
