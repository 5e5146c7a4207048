// Sets and reads the serial control's line settings and receives OnComm through the interop's
// event provider, with the control stand-in in place of the COM control.
using System;
using NETCommOCX;
using StandIns;

static class Program
{
    static void Main()
    {
        NETCommPort port = new NETCommPort();
        _NETComm comm = port;
        string settings = "9600,n,8,1", replace = "?";
        comm.set_Settings(ref settings);
        comm.set_ParityReplace(ref replace);
        Console.WriteLine("Settings: " + comm.get_Settings() + ", ParityReplace: " + comm.get_ParityReplace());

        __NETComm_Event events = ComHost.Runtime.Events<__NETComm_Event>(port);
        events.OnComm += () => Console.WriteLine("OnComm");
        port.FireOnComm();
        ((IDisposable)events).Dispose();
        port.FireOnComm();
        Console.WriteLine("after Dispose: no more OnComm");
    }
}
