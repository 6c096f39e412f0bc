using UnityEngine;
using System;

[System.Serializable]
public class tournamentTeam
{
    public string name, PlayerName;//Dont add country flag objects in it.. bcoz it can't be Serializable
    public int pointss;
    public int matchNumber, win, lose, draw;
    public bool playing;
    public bool alreadyPlayedWithHost;
    public tournamentTeam(string name,string playerName, int points, int matchNumber, bool playing, int win, int lose, int draw,bool alreadyPlayedWithHost)
    {
        this.name = name;
        this.PlayerName = playerName;
        this.pointss = points;
        this.matchNumber = matchNumber;
        this.playing = playing;
        this.win = win;
        this.lose = lose;
        this.draw = draw;
        this.alreadyPlayedWithHost = alreadyPlayedWithHost;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
