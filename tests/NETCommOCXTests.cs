using System;
using NETCommOCX;
using StandIns;
using Xunit;

public class NETCommOCXTests
{
    [Fact]
    public void OnCommArrivesThroughTheEventProvider()
    {
        NETCommPort port = new NETCommPort();
        __NETComm_Event events = ComHost.Runtime.Events<__NETComm_Event>(port);
        int first = 0, second = 0;
        __NETComm_OnCommEventHandler one = () => first++;
        events.OnComm += one;
        events.OnComm += () => second++;
        port.FireOnComm();
        events.OnComm -= one;
        port.FireOnComm();
        Assert.Equal(1, first);
        Assert.Equal(2, second);
    }
}
