/*
 * Serializable snapshot of tournament progress; the constructor copies the current level, round,
 * their maxima and the completion flag from Globals.instanace, which must already exist.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class PlayerData
{
	public int TournamentLevel;
    public int TournamentRound;
    public int TournamentLevelMax;
    public int TournamentRoundMax;
    public int TournamentComplete;

	public PlayerData ()
	{
		TournamentLevel = Globals.instanace.TournamentLevel;
		TournamentRound = Globals.instanace.TournamentRound;
        TournamentLevelMax = Globals.instanace.TournamentLevelMax;
        TournamentRoundMax = Globals.instanace.TournamentRoundMax;
        TournamentComplete = Globals.instanace.TournamentComplete;
	}
}
