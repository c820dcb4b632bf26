/*
 * These tests check the JSON save at saves/save.sv under the temporary persistentDataPath, read
 * back with JsonUtility into SaveLoad.PlayerDataV. The values round-trip into AllScore, a broken
 * or missing save is rewritten from the current statics at start, and new game, level start and
 * next level each write progress.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveLoadTests
{
    /// <summary>
    /// The file is read on each call, so every assertion sees the latest write.
    /// </summary>
    static SaveLoad.PlayerDataV Saved(string dataPath)
    {
        return JsonUtility.FromJson<SaveLoad.PlayerDataV>(File.ReadAllText(Path.Combine(dataPath, "saves", "save.sv")));
    }

    [Fact]
    public void SavedValuesLoadBackIntoAllScore()
    {
        Play play = new Play();
        SaveLoad save = GameObject.Find("INVENTAR").GetComponent<SaveLoad>();
        AllScore.LangSel = 4; AllScore._moseSpeed = 2.5f; AllScore.CurentPlayerHelth = 2; AllScore.DifficultLevel = 1;
        save.SaveParametr();
        // The statics are changed after saving, so the asserts prove the values came from the
        // file.
        AllScore.LangSel = 1; AllScore._moseSpeed = 1; AllScore.CurentPlayerHelth = 3; AllScore.DifficultLevel = 0;

        save.LaodParametr();

        Assert.True(File.Exists(Path.Combine(play.DataPath, "saves", "save.sv")));
        // saveFaleOk is true after the load succeeds.
        Assert.True(save.saveFaleOk);
        Assert.Equal(4, AllScore.LangSel);
        Assert.Equal(2.5f, AllScore._moseSpeed);
        Assert.Equal(2, AllScore.CurentPlayerHelth);
        Assert.Equal(1, AllScore.DifficultLevel);
    }

    [Theory]
    [InlineData("{ \"LangSell\": 4, ")]
    [InlineData("null")]
    [InlineData(null)]
    public void AMalformedOrMissingSaveIsRewrittenFromTheCurrentValues(string content)
    {
        // The save is put in place before Play creates the Host, so startup reads it. With null
        // content there is no file at all.
        string dir = Directory.CreateTempSubdirectory("game-test").FullName;
        if (content != null)
        {
            Directory.CreateDirectory(Path.Combine(dir, "saves"));
            File.WriteAllText(Path.Combine(dir, "saves", "save.sv"), content);
        }

        Play play = new Play(dataPath: dir);

        // saveFaleOk is false for truncated JSON, "null" and a missing file alike.
        Assert.False(GameObject.Find("INVENTAR").GetComponent<SaveLoad>().saveFaleOk);
        SaveLoad.PlayerDataV data = Saved(dir);
        Assert.Equal(AllScore.LangSel, data.LangSell);
        Assert.NotEqual(0, data.LangSell);
        Assert.Equal(3, data._curPlayer_hells);
        // The rewritten file holds the current nonzero language, 3 health and level 0.
        Assert.Equal(0, data.s_levelName);
        Assert.DoesNotContain("Exception", play.Log);
    }

    [Fact]
    public void NewGameLevelStartAndNextLevelSaveTheProgress()
    {
        Play play = new Play();
        AllScore.CurentPlayerHelth = 1; AllScore.DifficultLevel = 2;
        play.Run("call All MENU StartNEWGame", "wait 0.1");
        // StartNEWGame saves health reset to 3 but keeps difficulty 2.
        Assert.Equal(3, Saved(play.DataPath)._curPlayer_hells);
        Assert.Equal(2, Saved(play.DataPath)._difficultLevel);

        play.Run("call All MENU ContinNewGame", "wait 3");
        Assert.Equal(1, Saved(play.DataPath).s_levelName);

        AllScore.CurentPlayerHelth = 1;
        play.Run("call All MENU NextLevel", "wait 0.1");
        Assert.Equal(2, Saved(play.DataPath).s_levelName);
        // NextLevel saves level 2 and 3 health, even though health was set to 1.
        Assert.Equal(3, Saved(play.DataPath)._curPlayer_hells);
    }
}
