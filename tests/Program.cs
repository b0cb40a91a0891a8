// The test runner's entry point, with a short pause before the process ends: under Mono the runner's
// exit watchdog, started as the tests finish, can crash the runtime if it sets its timer mid-shutdown.
static class Program
{
    static int Main(string[] args)
    {
        int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
        System.Threading.Thread.Sleep(300);
        return result;
    }
}
