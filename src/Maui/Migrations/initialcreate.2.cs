using Microsoft.EntityFrameworkCore.Migrations;
#nullable disable

namespace Dradavex.MyBoardGameCollection.Maui.Migrations
{
    public partial class initialcreate : Migration
    {
    }
}
