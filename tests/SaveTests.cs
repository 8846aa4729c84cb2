using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void SavedProgressIsLoadedAfterAnEngineReset()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        var localData = new GameObject("LocalDataManager").AddComponent<LocalDataManager>();
        localData.XP_Arr = new[] { 30, 30, 25, 30, 5 };
        Engine.Frame();
        localData.SetName("Alice", "Momo");
        localData.AddXP(7);

        Engine.Reset();
        var loaded = new GameObject("LocalDataManager").AddComponent<LocalDataManager>();
        loaded.XP_Arr = localData.XP_Arr;
        Engine.Frame();
        Assert.True(loaded.IsLoadOver);
        Assert.Equal(7, (int)loaded.Player_Data.XP);
        Assert.Equal("Momo", loaded.Player_Data.PetName);
    }
}
