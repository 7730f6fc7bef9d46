namespace evderix.Entities
{
    /// <summary>
    /// The signed-in user, as the server returns it and as settings.ini keeps it.
    /// </summary>
    public class UserInfo
    {
        public int ID { get; set; }
        public string Username { get; set; }
        public string Fullname { get; set; }
        public int CityID { get; set; }
        public UserType UserType { get; set; }
        public string Level { get; set; }
    }
}
