// Stand-in for the game's HTTP server: a friend request waiting for an answer.
internal class FriendApply
{
    public int TableId;
    public int From;
    public int To;
}
