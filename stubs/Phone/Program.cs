// The phone's console: `dotnet run --project stubs/Phone [-- net off, gps off]` starts the app (after the
// device commands given as arguments, separated by commas) and reads one command a line until "quit".
using System;
using System.Linq;

Console.OutputEncoding = System.Text.Encoding.UTF8;
string[] before = string.Join(" ", args).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
Console.WriteLine(Phone.Phone.Boot(before));
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.WriteLine("> " + line.Trim());
    Console.WriteLine(Phone.Phone.Run(line));
}
