using System;
using System.Collections;
using UnityEngine;
using Xunit;

public class LoginTests
{
    [Fact]
    public void StartLogsInAndLoadsThePlayerFromTheServer()
    {
        GameHost.Start();

        PackageModel pkg = ObjectManager.MyPkgModel;
        Assert.NotNull(pkg);
        Assert.Equal(GameHost.Server.Player.Diamonds, pkg.Diamond);
        Assert.Equal(GameHost.Server.Player.Cream, pkg.Cream);
        Assert.Equal(GameHost.Server.Player.Id.ToString(), PlayerSetting.GameID);
        Assert.True(Service.HasLoadNetData);
        Assert.NotNull(ObjectManager.MyMeldaraModel);
        Assert.NotNull(ObjectManager.MyFrdModel);
        Assert.NotEmpty(ObjectManager.MyFrdModel.FrdList);
    }
}
