/*
 * Builds a GameObject holding the data model, the pieces collection and the vehicle service, sets
 * the service's private dataModelManager field by reflection, and then checks the result of
 * GlobalInitialization. Only user vehicles whose key is a menu key are expected to be kept, in
 * user-data order. Lookups by menu key or by id find only the kept vehicles.
 */
using System.Collections.Generic;
using System.Reflection;
using TellaDor.Services;
using UnityEngine;
using VehicleDatabase.DataModel;
using VehicleFactory;
using Xunit;

public class VehicleDatabaseServiceTests
{
    [Fact]
    public void GlobalInitializationKeepsMenuVehiclesAndFindsThem()
    {
        var gameObject = new GameObject();
        var dataModelManager = gameObject.AddComponent<DataModelManager>();
        dataModelManager.userData = new UserData
        {
            userVehicles = new List<UserVehicle>
            {
                new UserVehicle { id = 1, key = "car" },
                new UserVehicle { id = 2, key = "spaceship" },
                new UserVehicle { id = 3, key = "truck" }
            }
        };
        // The pieces collection shares the GameObject with the service, which must return this
        // same instance as PiecesCollection.
        var pieces = gameObject.AddComponent<VehiclePiecesCollection>();
        var service = gameObject.AddComponent<VehicleDatabaseService>();
        typeof(VehicleDatabaseService).GetField("dataModelManager", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(service, dataModelManager);
        IService ready = null;
        service.OnServiceReady += s => ready = s;

        service.GlobalInitialization();

        // spaceship is not one of car, truck and motorbike, so id 2 is dropped and the kept ids
        // are 1 and 3.
        Assert.Equal(new[] { 1, 3 }, service.UserVehicles.ConvertAll(helper => helper.UserVehicle.id));
        Assert.Equal(3, service.GetByMenuKey("truck").UserVehicle.id);
        Assert.Equal("car", service.GetById(1).UserVehicle.key);
        // The dropped vehicle is found neither by its key nor by its id.
        Assert.Null(service.GetByMenuKey("spaceship"));
        Assert.Null(service.GetById(2));
        Assert.Equal("truck", service.GetMenuKeyFromId(3));
        Assert.Same(pieces, service.PiecesCollection);
        Assert.True(service.IsServiceReady);
        Assert.Same(service, ready);
    }
}
