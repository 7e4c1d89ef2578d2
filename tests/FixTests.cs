using UnityEngine;
using Xunit;
using static Play;

public class FixTests
{
    [Fact]
    public void MenuAddsEachRunsCoinsAndVehiclesOnce()
    {
        Fresh();
        foreach (int coins in new[] { 10, 6 })
        {
            Load("GamePlay");
            ScoreManager.totalPoints = coins;
            EnemyCarMove.noOfDestroyVehicle = coins / 2;
            TimeOut();
            Run("click GameOverManager1.HOME");
        }
        Assert.Equal("16", Text("coinText"));
        Assert.Equal("8", Text("destroyText"));
        Load("Menu");
        Assert.Equal("16", Text("coinText"));
        Assert.Equal("8", Text("destroyText"));
    }

    [Fact]
    public void RightSideHitShovesByTheEnemysLane()
    {
        Load("GamePlay");
        Car.position = new Vector3(0.75f, 2, 0);
        GameObject enemy = Enemy(0, 3, 0);
        Frames(1);
        Assert.Equal(3, Car.position.x);
        Assert.Equal(6, enemy.transform.position.x);

        Car.position = new Vector3(3.75f, 2, 0);
        enemy = Enemy(0, 6, 0);
        Frames(1);
        Assert.Equal(6, Car.position.x);
        Assert.True(enemy.GetComponent<EnemyCarMoveUp>().enabled);
    }
}
