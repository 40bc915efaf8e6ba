using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Dradavex.MyBoardGameCollection.Data;

namespace Dradavex.MyBoardGameCollection.Maui.Migrations
{
    [DbContext(typeof(DataContext))]
    [Migration(Id)]
    partial class initialcreate
    {
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            modelBuilder.HasAnnotation("ProductVersion", "3.1.12");

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.System.Category", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<int>("CloudId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("CloudId");

                    b.ToTable("_bg_Category");

                    b.HasData(
                        new
                        {
                            Id = "04cPRbWlz0GQAYOTkVFKig",
                            CloudId = 1093,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 476, DateTimeKind.Local),
                            Name = "Novel-based",
                            UpdatedOn = new DateTime(2019, 1, 5, 21, 0, 33, 162, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "092PbUyh0GIbmM6Sur9g",
                            CloudId = 1042,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local),
                            Name = "Expansion for Base-game",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "0fI7ZBFbLUat4gwrzsAUsA",
                            CloudId = 1002,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local),
                            Name = "Card Game",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "0PYgNNaHLEeIdOVybLHMGw",
                            CloudId = 1059,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local),
                            Name = "Maze",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 554, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "23uHLAlytUiDrTwWlt6gZw",
                            CloudId = 1013,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local),
                            Name = "Farming",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "2TIGVkL1nk2VxBR7FqYLxA",
                            CloudId = 1119,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local),
                            Name = "Game System",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "5rQ2n6X4KUKp0dF658he8A",
                            CloudId = 1090,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local),
                            Name = "Pirates",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "6LU0TMJckyKd8hZwFtYQ",
                            CloudId = 1022,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local),
                            Name = "Adventure",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "6mcFuoywhEygA4ENKco17A",
                            CloudId = 1065,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local),
                            Name = "World War I",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "6r254UFr00eQoD69BNI81Q",
                            CloudId = 1040,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local),
                            Name = "Murder/Mystery",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "7Jgfuf8NOk6IhDHInSQ",
                            CloudId = 1037,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local),
                            Name = "Real-time",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 570, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "7TOR3qNO9U6GZ6WJY5rRAQ",
                            CloudId = 1050,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Ancient",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "80mAZA8B0OQF50JK03rAw",
                            CloudId = 1010,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Fantasy",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "9KDJTNRWtEuaAde8muCAUg",
                            CloudId = 1030,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Party Game",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "9kPDtggMe0uKLtB6Ay6zQ",
                            CloudId = 1025,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Word Game",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "9pITz8hOn0iGqdJMIZW6A",
                            CloudId = 2687,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Fan Expansion",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "9Ud397P4eUyuGudq530ig",
                            CloudId = 1038,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Sports",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "AB6L44ebEGxL9U84jkrg",
                            CloudId = 1084,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Environmental",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "AKLsOXJvcEiLIUwcGjBTXg",
                            CloudId = 1039,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local),
                            Name = "Deduction",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 586, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bNsi0xYiCUOb9Hr2lkbcA",
                            CloudId = 1016,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local),
                            Name = "Science Fiction",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "BxzvacCpMECBhZNw9IqpQ",
                            CloudId = 1047,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local),
                            Name = "Miniatures",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "C4fmFGyqZ0iGYcl3Yg5PtA",
                            CloudId = 2481,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local),
                            Name = "Zombies",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "cMOWO6FSekiNkLx5SmgBbQ",
                            CloudId = 1035,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local),
                            Name = "Medieval",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "dFuZgjrQGUWZWrzCRMJ0nQ",
                            CloudId = 1089,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local),
                            Name = "Animals",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Dg0YPBO7kkyQJ8yGJ2aNuw",
                            CloudId = 1020,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local),
                            Name = "Exploration",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "eB38TkuqjU207DobDIEIg",
                            CloudId = 1081,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local),
                            Name = "Spies/Secret Agents",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 601, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "eEfj5rAip0mZb9LUpPZzrg",
                            CloudId = 1048,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local),
                            Name = "American Civil War",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Eggtyn3qDkaLLGQoH2DNOQ",
                            CloudId = 1097,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local),
                            Name = "Travel",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "exL0ynWmUWK0dywM1PyvA",
                            CloudId = 1049,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local),
                            Name = "World War II",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "eYG588tB10qYwel2GrrA6A",
                            CloudId = 1054,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local),
                            Name = "Music",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "FbX8MoJzQ0WSxjpN3nDQA",
                            CloudId = 1021,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local),
                            Name = "Economic",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 617, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "FTtJ3M40EWnuZIAwrQ3A",
                            CloudId = 1088,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local),
                            Name = "Industry / Manufacturing",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "fvqDfGY5lUG3VA3Xm9wmwQ",
                            CloudId = 1017,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local),
                            Name = "Dice",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "gAnGXRjOTEyr5wlZayCINw",
                            CloudId = 1024,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local),
                            Name = "Horror",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "GDRMX3ZFbEelWC5kybQLw",
                            CloudId = 1113,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local),
                            Name = "Space Exploration",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "H3C1nQ6wd0aLD5R7UfXGMQ",
                            CloudId = 1116,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local),
                            Name = "Comic Book / Strip",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "HHlGXeHlHk2jpF2FbId9A",
                            CloudId = 1001,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local),
                            Name = "Political",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 632, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "ijfeQl1bkSaRTnQuGPdCQ",
                            CloudId = 1036,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local),
                            Name = "Prehistoric",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "ipj11XGc4EiQ3Bu6RyS4Q",
                            CloudId = 1086,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local),
                            Name = "Territory Building",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "itfKgzCZsk2BHlC5u0YWsA",
                            CloudId = 1041,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local),
                            Name = "Children's Game",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "JR6Bro72gUO9v0aPtI7KQQ",
                            CloudId = 1045,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local),
                            Name = "Memory",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "K0suW1VzmUiDu1nr253Mw",
                            CloudId = 1070,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local),
                            Name = "Renaissance",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "KoHg3uQLSEuhAhhvFnyYPQ",
                            CloudId = 1104,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local),
                            Name = "Math",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 648, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "KPDM7fsA2EOiTqGnohYm1w",
                            CloudId = 1082,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local),
                            Name = "Mythology",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "LKyb8ABmqkx7AE4mNdUdw",
                            CloudId = 1023,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local),
                            Name = "Bluffing",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "mMlvNeG9UC99p3314LKdg",
                            CloudId = 1101,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local),
                            Name = "Video Game Theme",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "mslEDv0TTUW27fbSNWtMTw",
                            CloudId = 1033,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local),
                            Name = "Mafia",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "mXeERGwcUiB5ukwLx4rLQ",
                            CloudId = 1029,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local),
                            Name = "City Building",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "NjN66XQAk6NRiooL9BkBw",
                            CloudId = 1075,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local),
                            Name = "American Revolutionary War",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "NzDpJWU7oEuu4TdXNN8izw",
                            CloudId = 1120,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local),
                            Name = "Print & Play",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 665, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "oi75LxnasEaIPhnH61lr8g",
                            CloudId = 1098,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local),
                            Name = "Number",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Om1rr9WhS0a49fH0ahy5Dw",
                            CloudId = 1044,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local),
                            Name = "Collectible Components",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Oo1j09NkAEirMYR5bkaxmQ",
                            CloudId = 1046,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local),
                            Name = "Fighting",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "p3Zt9QNEUyHo6yf1y8flQ",
                            CloudId = 1094,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local),
                            Name = "Educational",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "P7mkUsdFUkadopSicCLiGg",
                            CloudId = 1064,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local),
                            Name = "Movies / TV / Radio theme",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "PBRFoyadkuIgPvNKhFEg",
                            CloudId = 1079,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local),
                            Name = "Humor",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "pcsYZGSfVUKgvxvIa96i1A",
                            CloudId = 1109,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local),
                            Name = "Vietnam War",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 679, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "PdANwn30oECGkJ7OPKu3Q",
                            CloudId = 1019,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local),
                            Name = "Wargame",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "PdPane4vS0GLjNpacvNMdg",
                            CloudId = 1027,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local),
                            Name = "Trivia",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "qyGEx8qkT0yr85sraJUceg",
                            CloudId = 1072,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local),
                            Name = "Electronic",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 695, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "r6oZavdTyEiH3UVnEUnCng",
                            CloudId = 1031,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local),
                            Name = "Racing",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "rBLDx33e0ScUewGjRzR3Q",
                            CloudId = 1118,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local),
                            Name = "Mature / Adult",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "REYyErTc00u7fRhFAbNzLw",
                            CloudId = 1026,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local),
                            Name = "Negotiation",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Rk95TxZEy0y9o3tOms2d9A",
                            CloudId = 2145,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local),
                            Name = "Medical",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "rpwPuTCmt0ifELStFVK9qA",
                            CloudId = 1091,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local),
                            Name = "Korean War",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "RYeb6PNKckGDrrkAruYQ",
                            CloudId = 1117,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local),
                            Name = "Book",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 711, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "sE1fJGQrP0OD16M2bKI8sg",
                            CloudId = 1034,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local),
                            Name = "Trains",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "skBISchec0q3NhYx49CECA",
                            CloudId = 1052,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local),
                            Name = "Arabian",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Sum6TV8B0e48q2Ywspsg",
                            CloudId = 1108,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local),
                            Name = "American Indian Wars",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 726, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "sUvSEwfjvEW1Cw2jplhi0w",
                            CloudId = 2725,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local),
                            Name = "Pike and Shot",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "TGTEYZgbEuMaWItFPxYCA",
                            CloudId = 1069,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local),
                            Name = "Modern Warfare",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "u2mu1pcCHU2DD5J4eNzMuA",
                            CloudId = 2650,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local),
                            Name = "Aviation / Flight",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "UYvQKGM0S0uRXhoCz04vTw",
                            CloudId = 1008,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local),
                            Name = "Nautical",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "WnYkNppO2Umz11X2NYRwww",
                            CloudId = 1055,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local),
                            Name = "American West",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 742, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "WvPyOSdIZ02lvf9HC8R3eg",
                            CloudId = 1115,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local),
                            Name = "Religious",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "xkBo68sWckq7IcCyxaJa1Q",
                            CloudId = 1009,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local),
                            Name = "Abstract Strategy",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "XMTorb3A202NZOOKLehCpA",
                            CloudId = 1015,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local),
                            Name = "Civilization",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "xUHb8awtK0W8NPF97UlPQ",
                            CloudId = 1102,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local),
                            Name = "Civil War",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "YCLf0IbSRkKTfDQpAOTtug",
                            CloudId = 1051,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local),
                            Name = "Napoleonic",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 757, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "yjK9gAkSFkKnmiE2TzdqOA",
                            CloudId = 2710,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local),
                            Name = "Post-Napoleonic",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "yPRiTA92HkeOZcrKO5p0g",
                            CloudId = 1032,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local),
                            Name = "Action / Dexterity",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "yTBIcU5XgkSoQuJhxrzH6A",
                            CloudId = 1011,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local),
                            Name = "Transportation",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "z603RUoWxkaqGskDMo29TA",
                            CloudId = 1028,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local),
                            Name = "Puzzle",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "zV4Jzck3kaIm9rcYivLSQ",
                            CloudId = 2726,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local),
                            Name = "Age of Reason",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local)
                        });
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.System.Complexity", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<int>("Max_x1000")
                        .HasColumnType("INTEGER");

                    b.Property<int>("Min_x1000")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("Min_x1000", "Max_x1000");

                    b.ToTable("_bg_Complexity");

                    b.HasData(
                        new
                        {
                            Id = "OKR7VILLeU6UDFZcRm2kSw",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 773, DateTimeKind.Local),
                            Max_x1000 = 2400,
                            Min_x1000 = 1501,
                            Name = "Low",
                            UpdatedOn = new DateTime(2019, 1, 5, 21, 1, 2, 943, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "oZillgjxgkCoopO02CELVw",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 851, DateTimeKind.Local),
                            Max_x1000 = 9999,
                            Min_x1000 = 4501,
                            Name = "Very high",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 851, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "pU2uMf3ngEivrvqc8UdnNg",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local),
                            Max_x1000 = 1500,
                            Min_x1000 = 1,
                            Name = "Minimal",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "UBWCRU4PZU6qZXPnzMDkjw",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local),
                            Max_x1000 = 4500,
                            Min_x1000 = 3351,
                            Name = "High",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "VHFguRqwtUW7Xt8Mos2yg",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local),
                            Max_x1000 = 3350,
                            Min_x1000 = 2401,
                            Name = "Average",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 867, DateTimeKind.Local)
                        });
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.System.GameType", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<int>("CloudId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("CloudId");

                    b.ToTable("_bg_Type");

                    b.HasData(
                        new
                        {
                            Id = "ABSTRACT",
                            CloudId = 4666,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Abstract games",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "FAMILY",
                            CloudId = 5499,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Family games",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "THEMATIC",
                            CloudId = 5496,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Thematic games",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "CHILDRENS",
                            CloudId = 4665,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Children's games",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "PARTY",
                            CloudId = 5498,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Party games",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "WARGAMES",
                            CloudId = 4664,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Wargames",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "CUSTOMIZABLE",
                            CloudId = 4667,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Customizable games",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "STRATEGY",
                            CloudId = 5497,
                            CreatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local),
                            Name = "Strategy games",
                            UpdatedOn = new DateTime(2019, 3, 26, 9, 0, 0, 500, DateTimeKind.Local)
                        });
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.System.LanguageDependency", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<int>("DependencyLevel")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("TextLong")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("DependencyLevel");

                    b.ToTable("_bg_LanguageDependency");

                    b.HasData(
                        new
                        {
                            Id = "8BtBDZ6Lc0WHoHEdKMozg",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 10, 929, DateTimeKind.Local),
                            DependencyLevel = 1,
                            Name = "No necessary in-game text",
                            TextLong = "No necessary in-game text",
                            UpdatedOn = new DateTime(2019, 1, 5, 21, 1, 40, 287, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "8qT7VyqyZU6D6Dh0JxKjaQ",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local),
                            DependencyLevel = 5,
                            Name = "Unplayable in another language",
                            TextLong = "Unplayable in another language",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "hwFWtKgD0WKDZRfNzObMQ",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local),
                            DependencyLevel = 2,
                            Name = "Some necessary text",
                            TextLong = "Some necessary text - easily memorized or small crib sheet",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 7, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "weJHUiwvEaPYNIYQGrPtg",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local),
                            DependencyLevel = 4,
                            Name = "Extensive use of text",
                            TextLong = "Extensive use of text - massive conversion needed to be playable",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "zVgdDD4a7k6Pr640jg3r2Q",
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local),
                            DependencyLevel = 3,
                            Name = "Moderate in-game text",
                            TextLong = "Moderate in-game text - needs crib sheet or paste ups",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local)
                        });
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.System.Mechanic", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<int>("CloudId")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("CloudId");

                    b.ToTable("_bg_Mechanic");

                    b.HasData(
                        new
                        {
                            Id = "3ejwGhTs7UKwuioSg8HflA",
                            CloudId = 2073,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local),
                            Name = "Acting",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b3t6vkGQtRjux6uy0geJeg",
                            CloudId = 2838,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Action Drafting",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "HdICHOq2gkSOiIK1HCTIA",
                            CloudId = 2001,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local),
                            Name = "Action Points",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "uXGhXxFTfU6gHP7CDJ3BA",
                            CloudId = 2689,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Action Queue",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b3qaB6R8SoiCaiEtG4CUtA",
                            CloudId = 2839,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Action Retrieval",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bfNOcvlZNTniYpY1km09A",
                            CloudId = 2834,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Action Timer",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bS2YkHDnMQJ3zkqhBySrA",
                            CloudId = 2840,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Action/Event",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "blWUMSuUKQ1aVnIKavUjDQ",
                            CloudId = 2847,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Advantage Token",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b0RsDQvo0RmmnmQOS81uGQ",
                            CloudId = 2916,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Alliances",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "srjNWUiwckOCkAWdS6B9A",
                            CloudId = 2080,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local),
                            Name = "Area Majority / Influence",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "hcpXOKiOk6rHGKxo8waQ",
                            CloudId = 2046,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local),
                            Name = "Area Movement",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "LGXgZFWYUaPQm5FT0JViw",
                            CloudId = 2021,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Area-Impulse",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "pLBEQqRkXUW6LBqwbTTpUQ",
                            CloudId = 2012,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local),
                            Name = "Auction/Bidding",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bFdLeNe4Sa6l6q9URlgYQ",
                            CloudId = 2930,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: Dexterity",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bbTo9d6JwRkexjwtMFZhiBw",
                            CloudId = 2924,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: Dutch",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bn95Rp8dhTsqLJ2CtAlgHg",
                            CloudId = 2932,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: Dutch Priority",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bCh8ERR5bTlCUvaNW7fYkMQ",
                            CloudId = 2918,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: English",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b0Ll9c6TNK9O3Lo9TVQw",
                            CloudId = 2931,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: Fixed Placement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bMCvPgmoQt2Ky7y9OW5w",
                            CloudId = 2923,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: Once Around",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "biDDkRFa5RsqDrwS9oCM1Xg",
                            CloudId = 2920,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: Sealed Bid",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bbmilUObTTVmbvegz267puA",
                            CloudId = 2919,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Auction: Turn Order Until Pass",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bGlMhF1UaTR2MxYka9y1mQw",
                            CloudId = 2903,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Automatic Resource Growth",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "eMVzQMnV6E2L1IM4VkLg1w",
                            CloudId = 2014,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local),
                            Name = "Betting and Bluffing",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bIdIZU0ESgmWMKCVeFquFA",
                            CloudId = 2957,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Bias",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bQJKL8okST6OJ70RWpW4Og",
                            CloudId = 2999,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Bingo",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bM5Ez83KgSGiT3MWeD8y7A",
                            CloudId = 2913,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Bribery",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "ZDMEy2S0EC1eBe9RiLLQ",
                            CloudId = 2018,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Campaign / Battle Card Driven",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "CSFgrrNnQE2lDdsyZPjKA",
                            CloudId = 2041,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local),
                            Name = "Card Drafting",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bemGAVLh5TiGPopalAC37yQ",
                            CloudId = 2857,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Card Play Conflict Resolution",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bKdY52Pa5T5OJiZzvpETYdg",
                            CloudId = 2887,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Catch the Leader",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bxDIisXo0Tf2FY2SIdinDQ",
                            CloudId = 2956,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Chaining",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "rpkDTJEZUun2pol4iLZbA",
                            CloudId = 2057,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local),
                            Name = "Chit-Pull System",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bdfNkwkD7Q7eYVdQznSdjow",
                            CloudId = 2928,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Closed Economy Auction",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bdlzSJ9c3QKGHX4tSfPWUYA",
                            CloudId = 2841,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Command Cards",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "sWbM01KNDky1ToTNIC1XwA",
                            CloudId = 2013,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local),
                            Name = "Commodity Speculation",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bSzUpvtHSxKtgkBh6GW9bg",
                            CloudId = 2893,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Communication Limits",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bn6bpazzISo7UN7wHZQ",
                            CloudId = 2883,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Connections",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b9wYX4wSkSoecBBryi4w57Q",
                            CloudId = 2922,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Constrained Bidding",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bvJfUg4N7SAyo9cfgUpkRA",
                            CloudId = 2912,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Contracts",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "pY12pkYlEiW6qONTOKptw",
                            CloudId = 2023,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local),
                            Name = "Cooperative Game",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "3JsQrW5hOEuxdfat0tedxw",
                            CloudId = 2010,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local),
                            Name = "Crayon Rail System",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bFfxDW0BVTtyhHbx6zQ0MyA",
                            CloudId = 2854,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Critical Hits and Failures",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b4LlN7NACQgKOqNDrPt9lQ",
                            CloudId = 2990,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Cube Tower",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bviVhrK0SD2HinhWtB86UQ",
                            CloudId = 3004,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Deck Construction",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "ldK6C3C05ESxAedtASUkpg",
                            CloudId = 2664,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Deck, Bag, and Pool Building",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bK3RDVOxREqzWgCwvh6eEg",
                            CloudId = 3002,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Deduction",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bANKVEOokSHWOAoNd8bMkQ",
                            CloudId = 2901,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Delayed Purchase",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "rsXC1rHKV0KM9ZRZdVICwg",
                            CloudId = 2072,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local),
                            Name = "Dice Rolling",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bVlWkGYsmR2OmJbwOEvNaQg",
                            CloudId = 2856,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Die Icon Resolution",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bU4qz2BTTS6fiuDfz11qw",
                            CloudId = 2950,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Different Dice Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bBu2g0f7USmCvHb2gUyeFsQ",
                            CloudId = 2984,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Drafting",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bA9OseczdS8mwu3e1ixurYg",
                            CloudId = 2882,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Elapsed Real Time Ending",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "nYIk3Fi6PkC40G0nZMYvQ",
                            CloudId = 2043,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local),
                            Name = "Enclosure",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bYrBWrTxyQPOdZURSFQouQ",
                            CloudId = 2875,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "End Game Bonuses",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bXii10t6QKOc2Z94srAWQ",
                            CloudId = 2850,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Events",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "br84MLjIVQ97fBgAPVlqSw",
                            CloudId = 2885,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Finale Ending",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bKrWo1GqTRzqk5ACq02Gk6A",
                            CloudId = 2860,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Flicking",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bFIRgfejTpyaknGICRNwmg",
                            CloudId = 2843,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Follow",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b45gKO7VSSZrMB0vQIZU1A",
                            CloudId = 2864,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Force Commitment",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "beMv5lcI4R4mDZPr197JUEg",
                            CloudId = 2978,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Grid Coverage",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "hPTA2RcvIkO1wl16ElDSRg",
                            CloudId = 2676,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Grid Movement",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "OdHwJVx5qUmHZQRXxicN2w",
                            CloudId = 2040,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local),
                            Name = "Hand Management",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "JIkjHzX03M6NQcmsPg",
                            CloudId = 2026,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Hexagon Grid",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bSc2SvyQgmu34buCTyDnw",
                            CloudId = 2967,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Hidden Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bzscX8nZ6SAqsnDbfxOJSdg",
                            CloudId = 2891,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Hidden Roles",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bG7LExlwQ0qqZcCed1Nm0w",
                            CloudId = 2987,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Hidden Victory Points",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bMjFkiJXrQ5mvu8WVPWOwag",
                            CloudId = 2889,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Highest-Lowest Scoring",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bfrkbfdjFR8GaF0TMpciYg",
                            CloudId = 3000,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Hot Potato",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b6P6B5WKROaB4AdhGxgvw",
                            CloudId = 2906,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "I Cut, You Choose",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bbmnUXuy2Riek4fqmTGBGwg",
                            CloudId = 2952,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Impulse Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bzHvSugfETVeYeK5ref4nw",
                            CloudId = 2902,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Income",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bQf3FzxXrQ9asET7fK6GMhA",
                            CloudId = 2914,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Increase Value of Unchosen Resources",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bLuK1J9NnRr6mNIxHf8hO5g",
                            CloudId = 3003,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Induction",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "blQ5NeSxGQzuFATwKabVx4w",
                            CloudId = 2837,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Interrupts",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bbjnzAYjAReSvwRG8qICEg",
                            CloudId = 2910,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Investment",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b7NtTfYsITEmWR922SblQsw",
                            CloudId = 2871,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Kill Steal",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b60ka97zrSmGHTgVrQa4Rw",
                            CloudId = 2886,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "King of the Hill",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bhVHGgWqQJ6pjDcqRiiFMQ",
                            CloudId = 2980,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Ladder Climbing",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bdzPhKNZHQC2hWWPN4tv5zg",
                            CloudId = 3001,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Layering",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bSjQ0x252QcWZtUsisDow",
                            CloudId = 2824,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Legacy Game",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "rRYdSiPcDkmE1BwMoWiGEA",
                            CloudId = 2039,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local),
                            Name = "Line Drawing",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bNk1UoShTb2pFgLyPdpLw",
                            CloudId = 2975,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Line of Sight",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bYC524XpS6qcQ6tanK3WMQ",
                            CloudId = 2904,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Loans",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bf0JhjPbR8qg7zX1l26Ig",
                            CloudId = 2836,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Lose a Turn",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b6YCTI98MQSeNOrA9O2ozXg",
                            CloudId = 2955,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Mancala",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bvIetANFaQ9ixEcdmSQVucg",
                            CloudId = 2959,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Map Addition",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bMxi7VIHQQOgHP9glFBfA",
                            CloudId = 2961,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Map Deformation",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bn6rWE9SICiGmzP5lVjGw",
                            CloudId = 2960,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Map Reduction",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bTCKwv7OXSeWJ1qdyGznQ",
                            CloudId = 2900,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Market",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b3sJSXXOTwKllkZS1pclNg",
                            CloudId = 3007,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Matching",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b5ozrCQyTSkSgd8jp2C9pcA",
                            CloudId = 2949,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Measurement Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bWJflPGZZRYmoY3kyBK4gA",
                            CloudId = 2981,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Melding and Splaying",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "wpK4lbycUcI7s4fR51CQ",
                            CloudId = 2047,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Memory",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bIkbhzPPmSsCFZ2fXNJUw7A",
                            CloudId = 2863,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Minimap Resolution",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "WwFXF722kKfvBokVWls1g",
                            CloudId = 2011,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Modular Board",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bVCZDFOhdQW2qRePwkys5JA",
                            CloudId = 2962,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Move Through Deck",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bkP0CymaLRYWaqI5lKDFzPA",
                            CloudId = 2947,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Movement Points",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bKVCPWt9UQ46scOSUeT8blQ",
                            CloudId = 2963,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Movement Template",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bD4sajSxhSse2GDQfMuNMQ",
                            CloudId = 2958,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Moving Multiple Units",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "boBSh2KO8SxmiHwazNBWHA",
                            CloudId = 2965,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Multiple Maps",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bfsNghNbpRiCFwWAB5HB0CQ",
                            CloudId = 2927,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Multiple-Lot Auction",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bs4g7zTBSTe2pb1JQzM5mA",
                            CloudId = 2851,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Narrative Choice / Paragraph",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b1GmMouPTQQWN1SpzKHrsMw",
                            CloudId = 2915,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Negotiation",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "4movnofOJEynkYs2wYjqyw",
                            CloudId = 2081,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local),
                            Name = "Network and Route Building",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bU7sVLYW1SqqrWVzB9vqqvg",
                            CloudId = 2846,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Once-Per-Game Abilities",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b2EYOQ68KSKCl9eHmxfomzw",
                            CloudId = 2844,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Order Counters",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bSHPD871RyqMv3Y66qi0w",
                            CloudId = 2911,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Ownership",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "TQrI6LyUo0KvmxHcXwBrA",
                            CloudId = 2055,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Paper-and-Pencil",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bHQ0njF5RS3u9aMfLFQ6fBw",
                            CloudId = 2835,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Passed Action Token",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "fvpwUdNk0OjrWOuSbojqg",
                            CloudId = 2048,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local),
                            Name = "Pattern Building",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bJ6h9suiStCoMvqUJsybg",
                            CloudId = 2946,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Pattern Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Jrmk4lhAU6WEU4fr3qqg",
                            CloudId = 2060,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Pattern Recognition",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bzyGACAER42B03cyDvw",
                            CloudId = 2989,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Physical Removal",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Rd3Hda4IoUCtDZzmyRU8dg",
                            CloudId = 2007,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local),
                            Name = "Pick-up and Deliver",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 211, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b1UqdYUwpSGl6F6e1A8nw",
                            CloudId = 2964,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Pieces as Map",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "hz0bBdiEU2Ih8iwpWZ9A",
                            CloudId = 2685,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Player Elimination",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b19IAhq8SkqHKxqguniQ",
                            CloudId = 2865,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Player Judge",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "ta96NaFlKEqI7iIDzRgQ1g",
                            CloudId = 2078,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local),
                            Name = "Point to Point Movement",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bKX8TfdXQ3OdZZJxcB3ulQ",
                            CloudId = 3006,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Predictive Bid",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "byl3EATG2SqCYjM4xGfXHA",
                            CloudId = 2858,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Prisoner's Dilemma",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bqIM8P1THerqKCvJMRAhw",
                            CloudId = 2953,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Programmed Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "2e7iLHfUGRyZiH8yvQpg",
                            CloudId = 2661,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local),
                            Name = "Push Your Luck",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bJCyj9le3R9DmjAIhzOUw",
                            CloudId = 2876,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Race",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bEQ0BkmKgSy2cwOow2c1Ag",
                            CloudId = 2909,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Random Production",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bg7dLh1X9RgyWHx5iGCAqCQ",
                            CloudId = 2855,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Ratio / Combat Results Table",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bR1uRx5WzSNabhR8dcBpXgA",
                            CloudId = 2870,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Re-rolling and Locking",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b4g6lHCWRwOeK6MNtYVSTg",
                            CloudId = 2831,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Real-Time",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bnCxdx7rTTqf98RFPiLx1g",
                            CloudId = 2954,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Relative Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "beK9O6xxWR6OY3oU5CAx3Ow",
                            CloudId = 2948,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Resource to Move",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "sZYjGMDc405fUHn4XjfBA",
                            CloudId = 2003,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local),
                            Name = "Rock-Paper-Scissors",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "frVDisMf0eMbozB2YlEg",
                            CloudId = 2028,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local),
                            Name = "Role Playing",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b4CaEJmQSQ2J9eITfX2fg",
                            CloudId = 2892,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Roles with Asymmetric Information",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "MXud6C54akiSh5XJ5ed8A",
                            CloudId = 2035,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local),
                            Name = "Roll / Spin and Move",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bokr6QkwVSbSivmaBK7Jg",
                            CloudId = 2813,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Rondel",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bU4oAb1ohS7iQrV68qy5MiA",
                            CloudId = 2822,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Scenario / Mission / Campaign Game",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b2YaqemjYQGG9atFQWG6jwA",
                            CloudId = 2823,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Score-and-Reset Game",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "g1hDqliAvE6lcZN2uWyMug",
                            CloudId = 2016,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local),
                            Name = "Secret Unit Deployment",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "buGL1TUsdQ6aPfgVUpRIT6A",
                            CloudId = 2926,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Selection Order Bid",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bhaL4r56SQSCT0crEVOrF9g",
                            CloudId = 2820,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Semi-Cooperative Game",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "P8F4Mf9n80S2e3GP9273VQ",
                            CloudId = 2004,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local),
                            Name = "Set Collection",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 195, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "KixfebSmUaJep9i9umzg",
                            CloudId = 2070,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Simulation",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "1YGp8rmU8UWGXzcUstOSA",
                            CloudId = 2020,
                            CreatedOn = new DateTime(2019, 1, 5, 21, 1, 59, 443, DateTimeKind.Local),
                            Name = "Simultaneous Action Selection",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 23, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "MgBPVZj5dECHfqzcMFCtlA",
                            CloudId = 2038,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local),
                            Name = "Singing",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bi9PGAB6hRO2DDGzCZCu0Q",
                            CloudId = 2821,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Single Loser Game",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bzrWSGnjYTTekn8dFRMzmHQ",
                            CloudId = 3005,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Slide/Push",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bfDx4zlvRR3umTjeYkS4N6Q",
                            CloudId = 2819,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Solo / Solitaire Game",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "btWh2dodxQmmbMUs5kv1ssg",
                            CloudId = 2991,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Speed Matching",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bv94K7aqpSMW8TPAEGBXRA",
                            CloudId = 2940,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Square Grid",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "b1ekRHvW8TbqBNL6lgN1NOg",
                            CloudId = 2988,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Stacking and Balancing",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bRnR0RfkQFSawLrXwZZyWg",
                            CloudId = 2853,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Stat Check Resolution",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bHIR3O7g0TZG9TKXPmc9pg",
                            CloudId = 2861,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Static Capture",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "vftsEwc9BkWOo41UWY4rQ",
                            CloudId = 2005,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Stock Holding",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "4qQFGbm2UuENUwdEKcWcw",
                            CloudId = 2027,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local),
                            Name = "Storytelling",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bTEhJsslTQYuNqWPeaKdUg",
                            CloudId = 2884,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Sudden Death Ending",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "wliYd1uZE6PHs4hydYRQ",
                            CloudId = 2686,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Take That",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bbyOM43ESpuuyst5D2ymGA",
                            CloudId = 2866,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Targeted Clues",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Ylgw590l0mWpuZNtWGEug",
                            CloudId = 2019,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Team-Based Game",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "byIqp06JPT3y7pvkoPyWPSw",
                            CloudId = 2849,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Tech Trees / Tech Tracks",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bBJrjwDX6QoJU9LgjY16Bw",
                            CloudId = 2944,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Three Dimensional Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "3ZnRRj8n4Ea2gCNL284Xog",
                            CloudId = 2002,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local),
                            Name = "Tile Placement",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 101, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "TF41WMb2lUiGBzH6wgjkg",
                            CloudId = 2663,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local),
                            Name = "Time Track",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 257, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "baV6uEmdeQMyJoA6rOxALmA",
                            CloudId = 2939,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Track Movement",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "S4E5J6MlWUSq8Vh1CaJcg",
                            CloudId = 2008,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local),
                            Name = "Trading",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 226, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bm1r17TsFQ2eCVaR1wTj80g",
                            CloudId = 2814,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Traitor Game",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "GrLbM4h4t0iAiCCY05cevA",
                            CloudId = 2009,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local),
                            Name = "Trick-taking",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 132, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bSewHdtrS2O9A7nVn2m4ig",
                            CloudId = 2888,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Tug of War",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bWzAuJLu4QWKYAuiBSL6Tug",
                            CloudId = 2827,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Turn Order: Auction",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bJOtX9FqgTwSbUherKVMMxg",
                            CloudId = 2829,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Turn Order: Claim Action",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bNmJUbyISLGLfxIscjvJw",
                            CloudId = 2830,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Turn Order: Pass Order",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bDwrCFNKzQfW11WUwviqb5A",
                            CloudId = 2828,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Turn Order: Progressive",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bSeWSlgBQTYeAJtr0Tfv0A",
                            CloudId = 2985,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Turn Order: Random",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bDvkxkKWnRSuq82dj5iG3cA",
                            CloudId = 2833,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Turn Order: Role Order",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bzm4jMd0xTtyTamTSJXSUCQ",
                            CloudId = 2826,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Turn Order: Stat-Based",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "MOeif8Ihaky6JDtnk5EtTA",
                            CloudId = 2079,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local),
                            Name = "Variable Phase Order",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "jitE5gfbGE6B0IoPKCeQ9A",
                            CloudId = 2015,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local),
                            Name = "Variable Player Powers",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 164, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bhbAu0Mr7TUOw61gCE84A",
                            CloudId = 2897,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Variable Set-up",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bldomXUX1SNyvBAvkDSLMog",
                            CloudId = 2874,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Victory Points as a Resource",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "m9kXlLmnYUCAFSpqbzNQ",
                            CloudId = 2017,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local),
                            Name = "Voting",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 179, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "Dafs8ysBIE0p5Vmlrn8Bw",
                            CloudId = 2082,
                            CreatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local),
                            Name = "Worker Placement",
                            UpdatedOn = new DateTime(2018, 11, 7, 9, 55, 11, 117, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bZbjtIzOPQz2THXdcr2wJ0g",
                            CloudId = 2935,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Worker Placement with Dice Workers",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bZFQYRUA3TO6d85QnbYlS6w",
                            CloudId = 2933,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Worker Placement, Different Worker Types",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        },
                        new
                        {
                            Id = "bk4e2DPfTSYeKA7hvG4nfg",
                            CloudId = 2974,
                            CreatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local),
                            Name = "Zone of Control",
                            UpdatedOn = new DateTime(2021, 2, 21, 1, 0, 0, 0, DateTimeKind.Local)
                        });
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.BoardGame", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("AlternativeNamesAsString")
                        .HasColumnType("TEXT");

                    b.Property<string>("ArtistsAsString")
                        .HasColumnType("TEXT");

                    b.Property<int>("AveragePlayTimeInMinutesHigh")
                        .HasColumnType("INTEGER");

                    b.Property<int>("AveragePlayTimeInMinutesLow")
                        .HasColumnType("INTEGER");

                    b.Property<string>("AwardsAsString")
                        .HasColumnType("TEXT");

                    b.Property<string>("Barcode")
                        .HasColumnType("TEXT");

                    b.Property<string>("CloudId")
                        .HasColumnType("TEXT");

                    b.Property<string>("CollectionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("ComplexityId")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<string>("DesignersAsString")
                        .HasColumnType("TEXT");

                    b.Property<string>("Edition")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageUrl")
                        .HasColumnType("TEXT");

                    b.Property<string>("ImageUrlThumb")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsDigital")
                        .HasColumnType("INTEGER");

                    b.Property<bool>("IsFavorite")
                        .HasColumnType("INTEGER");

                    b.Property<int>("LanguageDependency")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LanguageId")
                        .HasColumnType("TEXT");

                    b.Property<string>("LoanedByPersonId")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("LoanedOn")
                        .HasColumnType("TEXT");

                    b.Property<int>("MinimumAge")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("NameToSortOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<int>("NumberOfPlayersMaximum")
                        .HasColumnType("INTEGER");

                    b.Property<int>("NumberOfPlayersMinimum")
                        .HasColumnType("INTEGER");

                    b.Property<string>("ParentGameId")
                        .HasColumnType("TEXT");

                    b.Property<int>("PublishedYear")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PublishersAsString")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("PurchasedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("PurchasedPriceCurrency")
                        .HasColumnType("TEXT");

                    b.Property<long>("PurchasedPrice_x1000")
                        .HasColumnType("INTEGER");

                    b.Property<int>("ScoreInPercent")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.Property<int>("Weight_x1000")
                        .HasColumnType("INTEGER");

                    b.HasKey("Id");

                    b.HasIndex("CollectionId");

                    b.ToTable("_bg_BoardGame");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.BoardGameLink", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("BoardGameId")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("LinkId")
                        .HasColumnType("TEXT");

                    b.Property<int>("LinkType")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("BoardGameId");

                    b.HasIndex("BoardGameId", "LinkType");

                    b.HasIndex("BoardGameId", "LinkType", "LinkId");

                    b.ToTable("_bg_BoardGameLink");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.Collection", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("ColorAsHex")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("_bg_Collection");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.Language", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("TwoLetterCode")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("_bg_Language");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.Location", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("_bg_Location");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.Media", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("BoardGameId")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<bool>("IsCustom")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<int>("Type")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Url")
                        .HasColumnType("TEXT");

                    b.Property<string>("UrlThumb")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("BoardGameId", "Type");

                    b.ToTable("_bg_Media");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.Person", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("MbgcUsername")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("_bg_Person");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.PlaySession", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<bool>("HasFinishedGame")
                        .HasColumnType("INTEGER");

                    b.Property<string>("LocationId")
                        .HasColumnType("TEXT");

                    b.Property<string>("LocationName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<int>("NumberOfPlays")
                        .HasColumnType("INTEGER");

                    b.Property<string>("PlayedGameId")
                        .HasColumnType("TEXT");

                    b.Property<string>("PlayedGameTitle")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("PlayedOn")
                        .HasColumnType("TEXT");

                    b.Property<int>("TimePlayedInMinutes")
                        .HasColumnType("INTEGER");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("PlayedGameId", "PlayedGameTitle");

                    b.ToTable("_bg_PlaySession");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.PlaySessionPlayer", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("ColorName")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<bool>("HasWon")
                        .HasColumnType("INTEGER");

                    b.Property<string>("Notes")
                        .HasColumnType("TEXT");

                    b.Property<string>("PlaySessionId")
                        .HasColumnType("TEXT");

                    b.Property<string>("PlayerId")
                        .HasColumnType("TEXT");

                    b.Property<string>("PlayerName")
                        .HasColumnType("TEXT");

                    b.Property<string>("Score")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.HasIndex("PlaySessionId");

                    b.HasIndex("PlayerId");

                    b.ToTable("_bg_PlaySessionPlayer");
                });

            modelBuilder.Entity("Dradavex.MyBoardGameCollection.Models.User.Tag", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("TEXT");

                    b.Property<string>("BackgroundColorAsHex")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("CreatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("Description")
                        .HasColumnType("TEXT");

                    b.Property<string>("Name")
                        .HasColumnType("TEXT");

                    b.Property<string>("TextColorAsHex")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("UpdatedOn")
                        .HasColumnType("TEXT");

                    b.Property<string>("UserId")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("_bg_Tag");
                });
#pragma warning restore 612, 618
        }
    }
}
