namespace Dradavex.MyBoardGameCollection.Objects
{
    /// <summary>
    /// Draws dice values from a shuffled bag that holds three copies of each value from numberMin
    /// to numberOfEyes. This gives an even spread with fewer long streaks than independent rolls.
    /// </summary>
    public class DiceValueBag
    {
        private readonly int _startIndex;
        private readonly int _endIndex;
        private readonly List<int> _bag = new List<int>();
        private static readonly Random _random = new Random();

        public DiceValueBag(int numberMin, int numberOfEyes)
        {
            _startIndex = numberMin;
            _endIndex = numberOfEyes;

            FillRandomBag();
        }

        public int Get()
        {
            int index = _random.Next(0, _bag.Count);
            int value = _bag[index];
            _bag.RemoveAt(index);

            // Refills while values are still left, so old leftovers mix with a fresh set. Example:
            // for 1..6, (6-1)/2 = 2, so it refills once 2 values are left.
            if (_bag.Count <= (_endIndex - _startIndex) / 2)
                FillRandomBag();

            return value;
        }

        private void FillRandomBag()
        {
            for (int i = _startIndex; i <= _endIndex; i++) //items
            {
                for (int j = 0; j < 3; j++) //number of duplicates
                {
                    // Random.Next(0, 0) returns 0, so this branch split is not needed for range;
                    // inserting at a random index is what shuffles the bag.
                    if (_bag.Count > 0)
                        _bag.Insert(_random.Next(0, _bag.Count), i);
                    else
                        _bag.Add(i);
                }
            }
        }
    }
}
