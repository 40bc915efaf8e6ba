/*
 * Builds a new list item from a comment result, copying its text and user name.
 */
using System;
using Dradavex.MyBoardGameCollection.Mappers.Base;
using Dradavex.MyBoardGameCollection.CloudService.Objects;
using Dradavex.MyBoardGameCollection.ViewModels.BoardGameDetail;

namespace Dradavex.MyBoardGameCollection.Mappers
{
    public class BoardGameCommentToListConverter : ToConverter<CommentResultItem, CommentForList>
    {
        public override CommentForList Convert(CommentResultItem source, CommentForList target)
        {
            return new CommentForList
            {
                Text = source.Text,
                Rating = String.IsNullOrEmpty(source.Rating) ? "N/A" : source.Rating,
                UserName = source.UserName
            };
        }
    }
}
