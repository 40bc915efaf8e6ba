/*
 * Holds the values of a registration form (Email, Username, Password and Password2), each kept
 * through the ModelBase value accessors; no validation or comparison happens here.
 */
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Register;

public class RegisterForUser: ModelBase
{
    public string? Email
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }
    
    public string? Username
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }
    
    public string? Password
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }
    
    public string? Password2
    {
        get => GetValue<string?>();
        set => SetValue(value);
    }
}
