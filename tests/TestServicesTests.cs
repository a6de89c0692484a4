using System;
using System.IO;
using TellaDor.Exceptions;
using TellaDor.Services;
using Xunit;

public class TestServicesTests
{
    private readonly ServiceHelper _serviceHelper = new ServiceHelper();
    private readonly ErrorHandler _errorHandler = new ErrorHandler();

    private string ErrorLog(Action action)
    {
        var log = new StringWriter();
        var error = Console.Error;
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetError(error);
        }
        return log.ToString().Trim();
    }

    [Fact]
    public void TestGlobalServiceRaisesTheTestError()
    {
        var service = new TestGlobalService(_serviceHelper, _errorHandler);
        Assert.Equal("Error 999999 (level 1): test init error", ErrorLog(service.GlobalInitialization));
    }

    [Fact]
    public void TestSceneServiceRaisesTheTestError()
    {
        var service = new TestSceneService(_serviceHelper, _errorHandler);
        Assert.Equal("Error 999999 (level 1): test init error", ErrorLog(() => service.InitializeInScene(null)));
    }
}
