using System;
using UnityEngine;
using Xunit;

/// <summary>
/// One class, so the tests run one at a time; each starts on a reset scene.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        Player.Reset();
    }

    [Fact]
    public void DelayedCallsRunOnceTheirWaitHasPassedAndSingletonsAreSingle()
    {
        int calls = 0;
        WaitTimeHelper.ScheduleNewFunctionCall(5, () => calls++);
        Player.Step(4.5f);
        Assert.Equal(0, calls);
        Player.Step(1);
        Player.Step(10);
        Assert.Equal(1, calls);

        new GameObject("First").AddComponent<SoundController>();
        new GameObject("Second").AddComponent<SoundController>();
        Assert.Throws<Exception>(() => SoundController.Instance);
    }
}
