/*
 * Plain data holder for a repeator session result: correct moves, completed waves and total play
 * time, all set through the constructor.
 */
using UnityEngine;

public class RepeatorResults  {

    public int totalCorrectMoves;
    public int completedWaves;
    public float totalPlayTime;

    public RepeatorResults(int totalCorrectMoves, int completedWaves, float totalPlayTime) {
        this.totalCorrectMoves = totalCorrectMoves;
        this.completedWaves = completedWaves;
        this.totalPlayTime = totalPlayTime;
    }
}
