/*
 * Plain data holder for a barcode result: the barcode, a game and platform name, two integer ids
 * and an untyped error value.
 */
namespace Dradavex.MyBoardGameCollection.ViewModels.BoardGamesSearch.Objects
{
    public class BarcodeResult
    {
        public string barcode { get; set; }
        public string game_name { get; set; }
        public string platform_name { get; set; }
        public int igdb_id_platform { get; set; }
        public int igdb_id_game { get; set; }
        public object error { get; set; }
    }
}
