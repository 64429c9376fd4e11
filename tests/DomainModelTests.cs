/*
 * Tests the domain model's registries. A missing NHibernate configuration must report the
 * service's name. Business logic managers and repositories are looked up by type. Looking up a
 * type that was never registered throws an exception that carries that type. Registering a second
 * instance for a type that is already taken throws ArgumentException.
 */
using System;
using AlveZa.ObjectModel.BusinessLogic;
using AlveZa.ObjectModel.BusinessLogic.Exceptions;
using AlveZa.ObjectModel.Contracts;
using AlveZa.ObjectModel.DataAccess;
using AlveZa.ObjectModel.Integration;
using AlveZa.Tests.Domain;
using Xunit;

namespace AlveZa.Tests
{
    public class DomainModelTests
    {
        public class NoteManager : AbstractBusinessLogicManager
        {
            public NoteManager(IDomainModel domainModel) : base(domainModel)
            {
            }

            public IDomainModel Model
            {
                get { return DomainModel; }
            }
        }

        public class UnregisteredManager : AbstractBusinessLogicManager
        {
            public UnregisteredManager(IDomainModel domainModel) : base(domainModel)
            {
            }
        }

        public class Tag : IDataObject
        {
        }

        public class TagRepository : DomainRepository<Tag>
        {
            public TagRepository(IDomainModel domainModel) : base(domainModel)
            {
            }
        }

        /// <summary>
        /// The model is fetched anew on each use. The tests register through one call and read back
        /// through another, so they rely on the controller returning the same model every time.
        /// </summary>
        private static NoteModel Model
        {
            get { return ServiceController.Instance.GetDomainModel<NoteModel>(); }
        }

        [Fact]
        public void ServiceWithoutNHibernateConfigurationIsNamedInTheError()
        {
            // Constructing the model is enough to cause the failure: the only code in that
            // constructor is the base call with the name Unconfigured.
            var exception = Assert.Throws<NHibernateConfigNotFoundException>(() => new UnconfiguredModel());

            Assert.Equal("Unconfigured", exception.ServiceName);
            // The name must appear in quotes inside the message, not only in the ServiceName
            // property.
            Assert.Contains("'Unconfigured'", exception.Message);
        }

        [Fact]
        public void BusinessLogicManagersAreFoundByTheTypeTheyWereRegisteredWith()
        {
            var manager = new NoteManager(Model);
            Model.RegisterBusinessLogicManager(manager);

            Assert.Same(manager, Model.GetBusinessLogicManager<NoteManager>());
            // The manager keeps the model it was built with, which it reads back through the
            // protected DomainModel.
            Assert.Same(Model, Model.GetBusinessLogicManager<NoteManager>().Model);
            var missing = Assert.Throws<BusinessLogicManagerNotRegistredException>(() => Model.GetBusinessLogicManager<UnregisteredManager>());
            Assert.Equal(typeof(UnregisteredManager), missing.SystemObjectType);
            // A second manager of a type that is already registered is refused, even though it is
            // a new instance.
            Assert.Throws<ArgumentException>(() => Model.RegisterBusinessLogicManager(new NoteManager(Model)));
        }

        [Fact]
        public void RepositoriesAreFoundByTheirEntityType()
        {
            // NoteRepository is found here without any registration in the test, because
            // NoteModel's constructor registers it.
            Assert.IsType<NoteRepository>(Model.GetRepository<Note>());
            // Before registration, the Tag lookup fails, and the exception records the requested
            // entity type.
            var missing = Assert.Throws<RepositoryNotRegistredException>(() => Model.GetRepository<Tag>());
            Assert.Equal(typeof(Tag), missing.SystemObjectType);

            var tags = new TagRepository(Model);
            Model.RegisterRepository(tags);

            Assert.Same(tags, Model.GetRepository<Tag>());
            // Repositories follow the same rule as managers: one per entity type.
            Assert.Throws<ArgumentException>(() => Model.RegisterRepository(new TagRepository(Model)));
        }
    }
}
