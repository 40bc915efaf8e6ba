/*
 * System entity that pairs a currency Code with a descriptive Text.
 */
using Dradavex.MyBoardGameCollection.Models.Base;

namespace Dradavex.MyBoardGameCollection.Models.System;

public class Currency : SystemEntity
{
    public string? Code { get; set; }
    public string? Text { get; set; }

}
