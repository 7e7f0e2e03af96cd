using UnityEngine;
using Xunit;

public class Jobs {

    [Fact]
    public void TheTowerTurnsBySpeedTimesFrameTimeEachUpdate()
    {
        Time.deltaTime = 0.5f;
        var tower = new GameObject();
        tower.AddComponent<rotator>().speed = 30;
        tower.SendMessage("Update");
        tower.SendMessage("Update");
        Assert.Equal(30f, tower.transform.eulerAngles.y);
    }
}
