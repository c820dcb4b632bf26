using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
    [Fact]
    public void SavedValuesLoadBackIntoAllScore()
    {
        Play play = new Play();
        SaveLoad save = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        AllScore.LangSel = 4; AllScore._moseSpeed = 2.5f; AllScore.CurentPlayerHelth = 2; AllScore.DifficultLevel = 1;
        save.SaveParametr();
        AllScore.LangSel = 1; AllScore._moseSpeed = 1; AllScore.CurentPlayerHelth = 3; AllScore.DifficultLevel = 0;

        save.LaodParametr();

        Assert.True(File.Exists(Path.Combine(play.DataPath, "saves", "save.sv")));
        Assert.True(save.saveFaleOk);
        Assert.Equal(4, AllScore.LangSel);
        Assert.Equal(2.5f, AllScore._moseSpeed);
        Assert.Equal(2, AllScore.CurentPlayerHelth);
        Assert.Equal(1, AllScore.DifficultLevel);
    }
}
