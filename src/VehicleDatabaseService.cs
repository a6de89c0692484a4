/*
 * Unity component that, on global initialization, builds a helper for each stored user vehicle
 * whose key is a menu key. It also takes the VehiclePiecesCollection from the same GameObject,
 * then marks itself ready and raises OnServiceReady. The lookups by menu key and id search only
 * that filtered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VehicleDatabase.DataModel;
using VehicleDatabase;
using UnityEngine;
using VehicleFactory;

namespace TellaDor.Services
{
    public class VehicleDatabaseService : MonoBehaviour, IVehicleDatabaseService
    {
        [SerializeField]
        private DataModelManager dataModelManager;

        public string ServiceName { get { return GetType().Name; } }

        public bool IsServiceReady { get; private set; }




        public event ServiceReady OnServiceReady;

        public event ServiceInitializationFailed OnServiceFailed;

        public List<UserVehicleHelper> UserVehicles { get; private set; }

        public VehiclePiecesCollection PiecesCollection { get; private set; }

        public void GlobalInitialization()
        {
            CreateCollection();

            // Unity's GetComponent returns null if the GameObject has no such component.
            PiecesCollection = GetComponent<VehiclePiecesCollection>();

            IsServiceReady = true;

            if (OnServiceReady != null)
                OnServiceReady(this);
        }

        private void CreateCollection()
        {
            UserVehicles = new List<UserVehicleHelper>();

            //Get user vehicles by keys
            IEnumerable<UserVehicle> menuUserVehicles =
                 FilterUserVehicleByKeys(VehicleDatabaseHelper.GetAllMenuKeys(), dataModelManager.userData.userVehicles);

            //Create all helpers
            foreach (var userVehicle in menuUserVehicles)
            {
                UserVehicleHelper helper = new UserVehicleHelper();
                helper.Init(dataModelManager.userData, userVehicle.id);
                UserVehicles.Add(helper);
            }
        }

        private IEnumerable<UserVehicle> FilterUserVehicleByKeys(IEnumerable<string> menuKeys, IEnumerable<UserVehicle> userVehicles)
        {
            // A vehicle is kept when its key matches any menu key. Two stored vehicles with the
            // same key are both kept, and GetByMenuKey then returns the first of them.
            return userVehicles.Where(userVehicle => menuKeys.Contains(userVehicle.key));
        }

        public UserVehicleHelper GetByMenuKey(string menuKey)
        {
            // Returns null when no helper matches. Before GlobalInitialization, UserVehicles is
            // null and FirstOrDefault throws ArgumentNullException.
            return UserVehicles.FirstOrDefault(helper => helper.UserVehicle.key == menuKey);
        }

        public UserVehicleHelper GetById(int id)
        {
            return UserVehicles.FirstOrDefault(helper => helper.UserVehicle.id == id);
        }

        public string GetMenuKeyFromId(int id)
        {
            // Reads from all user vehicles, not only the filtered helpers, so it also finds
            // vehicles whose keys are not menu keys.
            return dataModelManager.userData.userVehicles.GetById(id).key;
        }
    }
}
