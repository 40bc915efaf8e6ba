// Stands in for Android's start of the app on the phone: it creates MainApplication, then the launcher
// MainActivity (Screen.Launch), then shows the screen and reads lines from standard input until `quit` or
// the end of input; an exception that ends the app on the phone ends this program with it. The data folder is
// $PHONE_DATA_DIR (default ./appdata).
using Dradavex.MyBoardGameCollection.Maui;
using Launcher;

var input = Console.In;
using var screen = Screen.Launch<MainApplication, MainActivity>();
Console.WriteLine("(tap <text> | type <field> <text> | enter <field> | tab <title> | back | quit)");
if (!screen.Asking)
    Console.Write(screen.Render());
while (input.ReadLine() is { } line && line.Trim() != "quit")
{
    var shown = screen.Send(line);
    if (!screen.Asking)
        Console.Write(shown);
}
