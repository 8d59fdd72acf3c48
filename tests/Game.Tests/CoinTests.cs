using System.Linq;
using UnityEngine;
using Xunit;

public class CoinTests : GameTest
{
    // A plane is bought for its price, exactly what the wallet holds is enough, and the
    // four labels show the wallet; short of coins a toast and it stays locked.
    [Fact]
    public void BuyingAPlane()
    {
        UIWindowMain.instance.Btn_SelectFlight(1);
        UIWindowMain.instance.Btn_BuyFlight();
        Assert.False(GameManager.mUser_FlightOpen[1]);
        Assert.Equal(250, GameManager.GetUser_Coin());
        Assert.Equal(LanguageScript.mDialog[0], AndroidJavaObject.toasts.Last());

        GameManager.SetChangeUser_Coin(250);
        UIWindowMain.instance.Btn_BuyFlight();
        Assert.True(GameManager.mUser_FlightOpen[1]);
        Assert.Equal(0, GameManager.GetUser_Coin());
        Assert.All(Cached.mUserCoin_Text, t => Assert.Equal("0", t.text));
        Assert.Equal(1, PlayerPrefs.GetInt("UserData_FlightOpen_1"));
        Assert.Equal(0, PlayerPrefs.GetInt("UserData_Coin"));

        UIWindowMain.instance.Btn_Start();
        Assert.Equal(1, Player.mFlightType_Category);
    }
}
