using System;
using UnityEngine;
using Xunit;

public class StageTests
{
    static float Nearest()
    {
        float best = 999;
        void Near(bool exist, Transform t)
        {
            if (exist && t != null) best = Math.Min(best, Math.Abs(t.position.z - Global.thomasTF.position.z));
        }
        for (int i = 0; i < 6; i++) Near(Global.isExistTukami[i] && !Global.isTukamiDead[i], Global.tukamiTF[i]);
        Near(Global.isExistNaifu[0] && !Global.isNaifuDead[0], Global.naifuTF[0]);
        Near(Global.isExistKnife[0], Global.knifeTF[0]);
        Near(Global.isExistBo && !Global.isBoDead, Global.boTF);
        return best;
    }

    [Fact]
    public void Stage1Explore()
    {
        Play.Fresh();
        Play.Start("Thomas", 1);
        bool ok = Play.Fight(() => Global.section == 5 || Global.isGameOver, 20000, Nearest);
        Console.WriteLine($"section {Global.section} life {Global.life} score {Global.score} over {Global.isGameOver} frame {Global.frame}");
        Assert.True(ok);
    }
}
