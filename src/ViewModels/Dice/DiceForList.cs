/*
 * Bindable entry of a dice list, with Text and GlyphName in the base value store and a
 * TappedCommand assigned from outside.
 */
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.ViewModels.Dice
{
    public class DiceForList : ModelBase
    {
        public string Text { get => GetValue<string>(); set => SetValue(value); }
        public string GlyphName { get => GetValue<string>(); set => SetValue(value); }
        public ICommand TappedCommand { get => GetValue<ICommand>(); set => SetValue(value); }
    }
}
