/*
 * Edit model that treats a null or empty Id as a new item; setting Id also re-notifies IsNew.
 */
namespace Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;

public class ForEditModel : ModelBase
{
    public bool IsNew => string.IsNullOrEmpty(Id);


    public string Id
    {
        get => GetValue<string>("Id");
        set
        {
            SetValue(value, "Id");
            RaisePropertyChanged(nameof(IsNew));
        }
    }
}
