// Enumerator for desired functionality
public enum NetworkToken {
    /// <summary>
    /// Members take values from 0 in this order, PlayerJoin 0 through DiscardedAction 17, so
    /// inserting or reordering renumbers every later member.
    /// </summary>
    PlayerJoin,
    PlayerLeave,
    SyncPlayerQueue,
    MakeConnectionsAsListener,
    NewEndPoint,
    ConnectToJoinedPlayer,
    StartGame,
    SyncDeck,
    DealActionStart,
    NextDay,
    PlayerQueueOrder,
    NextTurn,
    KillNextNoble,
    KilledNextNoble,
    DrewAction,
    PlayedAction,
    SendChat,
    DiscardedAction
}
