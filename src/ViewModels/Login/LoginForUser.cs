/*
 * Username and password entered on the login form, stored through the base class's GetValue and
 * SetValue.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Login
{
    public class LoginForUser : ModelBase
    {
        public string Username { get => GetValue<string>(); set => SetValue(value); }
        public string Password { get => GetValue<string>(); set => SetValue(value); }
    }
}
