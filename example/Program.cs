/*
 * Turns each command-line argument into a port entry, shows the picker modally and prints the
 * chosen port's name.
 */
using System;
using System.Linq;
using Tflash;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var ports = args.Select(name => new PnPEntityInfo { Name = name }).ToList();
        new PortSelectForm(ports, port => Console.WriteLine(port.Name)).ShowDialog();
    }
}
