// Stands in for the MAUI SDK's implicit usings and the usings the app's files share.
global using System.Windows.Input;
global using Dradavex.MyBoardGameCollection.Maui;
global using Dradavex.MyBoardGameCollection.Maui.Navigation;
global using Dradavex.MyBoardGameCollection.ViewModels.Base;
global using Dradavex.MyBoardGameCollection.Events;
global using Dradavex.MyBoardGameCollection.Data;
global using Dradavex.MyBoardGameCollection.Helpers;
global using Dradavex.MyBoardGameCollection.Extensions;
global using Media = Dradavex.MyBoardGameCollection.Models.User.Media;
global using Location = Dradavex.MyBoardGameCollection.Models.User.Location;
global using Controls.UserDialogs.Maui;
global using static Dradavex.MyBoardGameCollection.Constants;
global using Microsoft.Maui.Layouts;
