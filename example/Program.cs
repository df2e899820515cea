/*
 * Prints a greeting for each command-line argument that names the IGreeter interface and prints
 * the error message for any other name. It then calls the static UnloadAll.
 */
using System;
using PRIRETIA.ACE.DEM.Foundation;

GreeterDEM dem = new GreeterDEM();
foreach (string name in args)
{
    try
    {
        Console.WriteLine(((IGreeter)dem.GetIDEMI(name)).Greet());
    }
    catch (RecoverableDEMException e)
    {
        Console.WriteLine(e.Message);
    }
}
DEMFoundationBase.UnloadAll();

public interface IGreeter : IDEMI
{
    string Greet();
}

public class GreeterDEM : DEMFoundationBase, IDEM, IGreeter
{
    public string Name => "GreeterDEM";

    public IDEMI GetIDEMI(string demInterfaceName_)
    {
        if (demInterfaceName_ == "IGreeter")
            return this;
        // Any other name, even one that differs only in letter case, throws the recoverable
        // exception that the loop catches, so later arguments still run.
        throw new RecoverableDEMException("No interface named \"" + demInterfaceName_ + "\"");
    }

    public string Greet() => "Hello from " + Name;

    protected override void UnloadMe() => Console.WriteLine(Name + " unloaded");
}
