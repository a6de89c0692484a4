// Stand-in for the simulator's vehicle database and vehicle factory modules: only the members this project calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VehicleDatabase.DataModel;

namespace VehicleDatabase.DataModel
{
    public class UserVehicle
    {
        public int id;
        public string key;
    }

    public class UserData
    {
        public List<UserVehicle> userVehicles = new List<UserVehicle>();
    }

    public class DataModelManager : MonoBehaviour
    {
        public UserData userData;
    }

    public static class UserVehicleExtensions
    {
        public static UserVehicle GetById(this IEnumerable<UserVehicle> userVehicles, int id)
        {
            return userVehicles.FirstOrDefault(userVehicle => userVehicle.id == id);
        }
    }
}

namespace VehicleDatabase
{
    public static class VehicleDatabaseHelper
    {
        // The keys of the vehicle menu.
        public static IEnumerable<string> GetAllMenuKeys()
        {
            return new[] { "car", "truck", "motorbike" };
        }
    }

    public class UserVehicleHelper
    {
        public UserVehicle UserVehicle { get; private set; }

        public void Init(UserData userData, int id)
        {
            UserVehicle = userData.userVehicles.GetById(id);
        }
    }
}

namespace VehicleFactory
{
    public class VehiclePiecesCollection : MonoBehaviour
    {
    }
}
