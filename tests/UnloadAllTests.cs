/*
 * Tests the static UnloadAll with modules whose UnloadMe counts calls and runs an OnUnload hook,
 * which can create a module or throw. Each test first calls UnloadAll to clear out modules left by
 * earlier tests.
 */
using System;
using PRIRETIA.ACE.DEM.Foundation;
using Xunit;

// Every test that touches the static module list stays in this one class.
public class UnloadAllTests
{
    class Module : DEMFoundationBase
    {
        public int Unloads;
        public Action OnUnload = () => { };

        protected override void UnloadMe()
        {
            Unloads++;
            OnUnload();
        }
    }

    [Fact]
    public void UnloadsEveryModuleOnce()
    {
        DEMFoundationBase.UnloadAll();
        Module a = new Module(), b = new Module();
        DEMFoundationBase.UnloadAll();
        DEMFoundationBase.UnloadAll();
        Assert.Equal(new[] { 1, 1 }, new[] { a.Unloads, b.Unloads });
    }

    [Fact]
    public void UnloadsModuleCreatedDuringUnload()
    {
        DEMFoundationBase.UnloadAll();
        Module created = null;
        // The tests expect a module constructed inside another module's UnloadMe to be unloaded by
        // the same UnloadAll call.
        new Module { OnUnload = () => created = new Module() };
        DEMFoundationBase.UnloadAll();
        Assert.Equal(1, created.Unloads);
    }

    [Fact]
    public void ThrowingUnloadLeavesOnlyModulesNotReached()
    {
        DEMFoundationBase.UnloadAll();
        Exception thrown = new Exception();
        Module a = new Module(), b = new Module { OnUnload = () => throw thrown }, c = new Module();
        Assert.Same(thrown, Assert.Throws<Exception>(DEMFoundationBase.UnloadAll));
        // After b throws, this second call is expected to unload only c, which was not reached. So
        // every count ends at one.
        DEMFoundationBase.UnloadAll();
        Assert.Equal(new[] { 1, 1, 1 }, new[] { a.Unloads, b.Unloads, c.Unloads });
    }
}
