/*
 * Checks how ServiceController resolves services. A contract and its model type must both give the
 * one configured NoteModel instance. A contract or model type that no service names must fail with
 * ServiceLoadingFailedException, which carries the type's full name.
 */
using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.Integration;
using AlveZa.Tests.Domain;
using Xunit;

namespace AlveZa.Tests
{
    public class ServiceLoadingTests
    {
        public interface IUnconfiguredService : IDomainService
        {
        }

        [Fact]
        public void ContractAndModelGiveTheOneConfiguredInstance()
        {
            // Only the contract is asked for, and the controller has to pick NoteModel as the
            // model that implements it.
            INoteService service = ServiceController.Instance.GetService<INoteService>();

            Assert.IsType<NoteModel>(service);
            Assert.Same(service, ServiceController.Instance.GetDomainModel<NoteModel>());
        }

        [Fact]
        public void TypesThatNoServiceNamesFailToLoad()
        {
            var byContract = Assert.Throws<ServiceLoadingFailedException>(() => ServiceController.Instance.GetService<IUnconfiguredService>());
            // FullName includes the namespace and, for a nested type, the containing class joined
            // by '+': here it is AlveZa.Tests.ServiceLoadingTests+IUnconfiguredService.
            Assert.Equal(typeof(IUnconfiguredService).FullName, byContract.ServiceTypeName);

            var byModel = Assert.Throws<ServiceLoadingFailedException>(() => ServiceController.Instance.GetDomainModel<UnconfiguredModel>());
            Assert.Equal(typeof(UnconfiguredModel).FullName, byModel.ServiceTypeName);
        }
    }
}
