/*
 * Only on iPhone, authenticates the local player through Unity's Social API and reports
 * XMLManager's total score to leaderboard "1". When that report answers, it posts progress toward
 * four play-count achievements; other platforms do nothing. ProcessAuthentication and the
 * EnviadoScore overloads form a separate callback path that Start does not call.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SocialApi : MonoBehaviour
{
    public int plataforma;
    public XMLManager xmlManager;

    public SocialApi()
    {
    }

    public virtual void Start()
    {
        this.Plataforma();
        if (this.plataforma != 1)
            return;
        Social.localUser.Authenticate(success => {
            if (success)
                Social.ReportScore(this.xmlManager.LeerTotalScores(),
                    "1",
                    reportado => {
                        Debug.Log( !reportado ? 
                            "Failed to report score" :
                            "Reported score successfully" );
                        // Achievement progress is posted whether or not the score report
                        // succeeded.
                        CrearLogrosVecesPlayUna();
                    } );
            else
                Debug.Log("Authentication failed");
        } );
    }

    public virtual void ProcessAuthentication(bool success)
    {
        if (!success)
            return;
        // EnviadoScore is passed as a method group, and only the bool overload matches the
        // callback type.
        Social.ReportScore(this.xmlManager.LeerTotalScores(), "1", this.EnviadoScore);
    }

    public virtual void EnviadoScore(bool success)
    {
        if (!success)
            return;
    }

    public virtual void EnviadoScore()
    {
        Debug.Log("2******* OK to Score");
    }

    public virtual void Plataforma()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            this.plataforma = 1;
        else if (Application.platform == RuntimePlatform.Android)
            this.plataforma = 2;
        else
            this.plataforma = 0;
    }

    public virtual void CrearLogrosVecesPlayUna()
    {
        int playunoveces = this.xmlManager.LeerTotalVecesPlayUno();
        // Progress is a clamped integer percentage of each target count: with 7 plays, the four
        // achievements get 100, 100, 46 (700/15) and 25 (700/28).
        Social.ReportProgress("Primera_1", Mathf.Clamp(playunoveces, 0, 1) * 100, result => {
        });
        Social.ReportProgress("Primera_5", Mathf.Clamp(playunoveces, 0, 5) * 100 / 5, result => {
        });
        Social.ReportProgress("Primera_15", Mathf.Clamp(playunoveces, 0, 15) * 100 / 15, result => {
        });
        Social.ReportProgress("Primera_28", Mathf.Clamp(playunoveces, 0, 28) * 100 / 28, result => {
        });
    }

    public virtual void Main()
    {
    }

}
