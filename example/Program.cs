using System;

// dotnet run --project example -- [scene]: builds the scene, then takes one command a line.
Host.Start(args.Length > 0 ? args[0] : "main");
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Host.Execute(line, Console.Out);
}
