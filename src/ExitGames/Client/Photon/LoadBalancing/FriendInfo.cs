

namespace ExitGames.Client.Photon.LoadBalancing
{
    /// <summary>
    /// Used to store info about a friend of the player: name, online state and room.
    /// </summary>
    public class FriendInfo
    {
        /// <summary>
        /// Only this assembly or subclasses can set these values.
        /// </summary>
        public string Name { get; protected internal set; }

        public bool IsOnline { get; protected internal set; }

        public string Room { get; protected internal set; }

        /// <summary>
        /// Is true if the user is online and in a room.
        /// </summary>
        public bool IsInRoom
        {
            get
            {
                // An offline friend with a leftover Room still counts as not in a room.
                return this.IsOnline && !string.IsNullOrEmpty(this.Room);
            }
        }

        public override string ToString()
        {
            return string.Format("{0}\t is: {1}", this.Name, this.IsOnline ? (this.IsInRoom ? "playing" : "on master") : "offline");
        }
    }
}
