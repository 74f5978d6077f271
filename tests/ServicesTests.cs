using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests : SceneTest
{
    static bool CheckInternet()
    {
        bool? online = null;
        InternetTools.CheckInternet(answer => online = answer);
        // The frame cap bounds the wait; if it runs out, online.Value throws instead of returning
        // a guess.
        for (int frame = 0; online == null && frame < 10000000; frame++) Host.Step();
        return online.Value;
    }

    [Fact]
    public void CheckInternetIsTrueWhenBytesComeBackAndFalseWhenNoneDo()
    {
        // Port 0 lets the OS choose a free port, which is read back for the proxy address. The
        // task accepts one connection, reads at least one request byte and writes a fixed 200
        // reply. After the listener stops no bytes come back, so the second check must be false.
        var proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
        Task.Run(() =>
        {
            using TcpClient client = proxy.AcceptTcpClient();
            NetworkStream stream = client.GetStream();
            stream.ReadAtLeast(new byte[4096], 1);
            stream.Write("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"u8);
        });
        Host.Create<InternetTools>("InternetTools");
        Assert.True(CheckInternet());
        proxy.Stop();
        Assert.False(CheckInternet());
    }

    [Fact]
    public void IapManagerKeepsOneInstanceAndAnswersThroughTheStore()
    {
        IAP_Manager first = Host.Create<IAP_Manager>("IAP_Manager");
        IAP_Manager second = Host.Create<IAP_Manager>("IAP_Manager");
        Host.Step();
        // The second manager is expected to remove itself within a frame, leaving the first as
        // instance.
        Assert.True(!second);
        Assert.Same(first, IAP_Manager.instance);

        var answers = new List<bool>();
        // The answer comes one frame later and is false while the store stays silent. With
        // storeAnswersForTest set, a call answers true after a frame, and a later call answers
        // true without a step.
        IAP_Manager.TryInitializePurchasing(answers.Add);
        Assert.Empty(answers);
        Host.Step();
        Assert.Equal(new[] { false }, answers);

        CodelessIAPStoreListener.storeAnswersForTest = true;
        IAP_Manager.TryInitializePurchasing(answers.Add);
        Host.Step();
        IAP_Manager.TryInitializePurchasing(answers.Add);
        Assert.Equal(new[] { false, true, true }, answers);
    }

    [Fact]
    public void AdsFailBeforeTheSdkAnswersThenLoadAndShow()
    {
        MyGoogleMobileAds ads = Host.Create<MyGoogleMobileAds>("Ads");
        var answers = new List<ADSCallBack>();
        Host.Step();
        ads.RequestInterstitiaAD(answers.Add);
        Host.Step();
        ads.RequestInterstitiaAD(answers.Add);
        ads.ShowInterstitialAD();
        Host.Step();
        // Expected sequence: the first request fails, the ad then loads, a second request finds it
        // loaded, and showing it reports Opened then Closed.
        Assert.Equal(new[] { ADSCallBack.FailedToLoad, ADSCallBack.Loaded, ADSCallBack.Loaded, ADSCallBack.Opened, ADSCallBack.Closed }, answers);
    }
}
