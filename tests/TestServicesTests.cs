/*
 * Tests the two test services and ServiceHelper's per-type instance counts. ErrorLog swaps
 * Console.Error for a StringWriter while the action runs, which captures what Debug.LogError
 * writes in this setup. It restores the previous writer in finally, so the swap is undone even if
 * the action throws.
 */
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
        // Trim drops the newline that WriteLine appends, so the captured text can be compared
        // exactly.
        return log.ToString().Trim();
    }

    [Fact]
    public void TestGlobalServiceRaisesTheTestError()
    {
        var service = new TestGlobalService(_serviceHelper, _errorHandler);
        // Code 999999, level 1 and this message are what GlobalInitialization is expected to
        // raise.
        Assert.Equal("Error 999999 (level 1): test init error", ErrorLog(service.GlobalInitialization));
    }

    [Fact]
    public void TestSceneServiceRaisesTheTestError()
    {
        var service = new TestSceneService(_serviceHelper, _errorHandler);
        Assert.Equal("Error 999999 (level 1): test init error", ErrorLog(() => service.InitializeInScene(null)));
    }

    [Fact]
    public void ServiceHelperCountsInstancesPerType()
    {
        var firstScene = new TestSceneService(_serviceHelper, _errorHandler);
        var secondScene = new TestSceneService(_serviceHelper, _errorHandler);
        var global = new TestGlobalService(_serviceHelper, _errorHandler);

        // Two scene services exist, so their count is 2, while the global service is a different
        // type counted separately as 1.
        Assert.Equal(2, _serviceHelper.GetInstanceCounter(firstScene));
        Assert.True(_serviceHelper.HasBeenInstancedPreviously(secondScene));
        Assert.Equal(1, _serviceHelper.GetInstanceCounter(global));
        Assert.False(_serviceHelper.HasBeenInstancedPreviously(global));
        // AddInstance returns the updated count: a third registration of the scene type gives 3.
        Assert.Equal(3, _serviceHelper.AddInstance(secondScene));
    }
}
