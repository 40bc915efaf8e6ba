// Stands in for the MAUI SDK's implicit usings and the usings the app's files share.
global using System.Windows.Input;
global using Microsoft.Maui.Layouts;
