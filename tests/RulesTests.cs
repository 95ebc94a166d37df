using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RulesTests
{
    [Fact]
    public void EncryptionRoundTrips()
    {
        Assert.Equal(1234, Encryption.UnCryptInt(Encryption.CryptInt(1234)));
        Assert.Equal(305, Encryption.UnCryptInt(Encryption.CryptInt(305)));
        Assert.Equal("", Encryption.CryptInt(0));
        Assert.Equal(0, Encryption.UnCryptInt(""));
    }

    [Fact]
    public void BuyTakesMoneyOnlyWhenThereIsEnough()
    {
        MoneySistem.Money = 100;
        MoneySistem.nomoney = false;
        Assert.True(MoneySistem.Buy(60));
        Assert.Equal(40, MoneySistem.Money);
        Assert.False(MoneySistem.Buy(60));
        Assert.Equal(40, MoneySistem.Money);
        Assert.True(MoneySistem.nomoney);
        MoneySistem.Back(20);
        Assert.Equal(60, MoneySistem.Money);
    }
}
