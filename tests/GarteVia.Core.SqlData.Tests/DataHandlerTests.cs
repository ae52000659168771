using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using GarteVia.Core.SqlData.Endpoints.UpdateById;
using GarteVia.Core.SqlData.Services.Database;
using Microsoft.Extensions.Logging.Abstractions;
using ObvaTec.Enums;
using Xunit;
using ZalneBex.Core;

namespace GarteViaCoreSqlDataTests
{
    public class DataHandlerTests
    {
        public sealed class Item : BaseIdEntity { public string Name { get; set; } = ""; }
        public sealed class ItemData { public string Name { get; set; } = ""; }
        public sealed class ItemDto { public int Id { get; set; } public string Name { get; set; } = ""; }

        public sealed record DeleteItem(int Id) : BaseIdDeleteCommandDto(Id);
        public sealed record UpdateItem(int Id, ItemData Data) : BaseIdUpdateCommandDto<ItemDto, ItemData>(Id, Data);
        public sealed record GetItem(int Id) : BaseGetByIdQueryDto<ItemDto>(Id) { public GetItem() : this(0) { } }

        /// <summary>The items of a table, read and removed by id.</summary>
        public sealed class Store : IIdServiceRead<IIdEntity>, IIdServiceWrite
        {
            public readonly List<Item> Items = new();
            public IAsyncEnumerable<IIdEntity> GetByIdAsync(int id, bool tracked = false, CancellationToken cancellationToken = default) => Items.Where(i => i.Id == id).ToAsyncEnumerable();
            public IAsyncEnumerable<IIdEntity> GetByIdsAsync(IEnumerable<int> ids, bool tracked = false, CancellationToken cancellationToken = default) => Items.Where(i => ids.Contains(i.Id)).ToAsyncEnumerable();
            public IIdEntity? GetByIdSync(int id, bool tracked = false) => Items.FirstOrDefault(i => i.Id == id);
            public IReadOnlyList<IIdEntity> GetByIdsSync(IEnumerable<int> ids, bool tracked = false) => Items.Where(i => ids.Contains(i.Id)).ToList();
            public IReadOnlyList<IIdEntity> GetAllSync(bool tracked = false) => Items;
            public IAsyncEnumerable<IIdEntity> GetAllAsync(bool tracked = false, CancellationToken cancellationToken = default) => Items.ToAsyncEnumerable();
            public void RemoveSync(IIdEntity entity) => Items.Remove((Item)entity);
            public Task RemoveAsync(IIdEntity entity, CancellationToken cancellationToken = default) { Items.Remove((Item)entity); return Task.CompletedTask; }
        }

        public sealed class Work : IUnitOfWork
        {
            public int Saves;
            public IRepository<TEntity> Repository<TEntity>() where TEntity : class, IEntity => throw new NotSupportedException();
            public Task<int> SaveChangesAsync(CancellationToken cancellationToken = default) { Saves++; return Task.FromResult(1); }
            public Task<ITransaction> BeginTransactionAsync(CancellationToken cancellationToken = default) => throw new NotSupportedException();
        }

        private sealed class DeleteHandler(IMapper mapper, IUnitOfWork work, Store store)
            : IdDeleteCommandHandler<DeleteItem, Store>(NullLogger<IdDeleteCommandHandler<DeleteItem, Store>>.Instance, mapper, work, store);
        private sealed class UpdateHandler(IMapper mapper, IUnitOfWork work, Store store)
            : IdUpdateCommandHandler<UpdateItem, ItemDto, ItemData, Store>(NullLogger<IdUpdateCommandHandler<UpdateItem, ItemDto, ItemData, Store>>.Instance, mapper, work, store);
        private sealed class GetHandler(IMapper mapper, Store store)
            : GetItemByIdQueryHandler<GetItem, ItemDto, Store>(NullLogger<GetItemByIdQueryHandler<GetItem, ItemDto, Store>>.Instance, mapper, store);

        private static readonly IMapper Mapper = new MapperConfiguration(cfg =>
        {
            cfg.CreateMap<ItemData, Item>();
            cfg.CreateMap<Item, ItemDto>();
        }).CreateMapper();

        private static Store Filled()
        {
            var store = new Store();
            store.Items.Add(new Item { Id = 1, Name = "plate" });
            store.Items.Add(new Item { Id = 2, Name = "beam" });
            return store;
        }

        [Fact]
        public async Task DeleteById_RemovesAndSaves_UnknownIdIsNotFoundAndSavesNothing()
        {
            var store = Filled();
            var work = new Work();
            var handler = new DeleteHandler(Mapper, work, store);

            var deleted = await handler.Handle(new DeleteItem(2), CancellationToken.None);
            var unknown = await handler.Handle(new DeleteItem(9), CancellationToken.None);

            Assert.Equal(new DeleteResponseDto(1), deleted.Value);
            Assert.Equal(new[] { 1 }, store.Items.Select(i => i.Id));
            Assert.True(unknown.IsFailure);
            Assert.True(unknown.Error.IsCode(ServiceErrors.NotFound));
            Assert.Equal(1, work.Saves);
        }

        [Fact]
        public async Task UpdateById_MapsTheDataOntoTheStoredItemAndAnswersIt()
        {
            var store = Filled();
            var work = new Work();

            var result = await new UpdateHandler(Mapper, work, store)
                .Handle(new UpdateItem(1, new ItemData { Name = "sheet" }), CancellationToken.None);

            Assert.Equal("sheet", store.Items[0].Name);
            Assert.Equal(1, result.Value.Id);
            Assert.Equal("sheet", result.Value.Name);
            Assert.Equal(1, work.Saves);
        }

        [Fact]
        public async Task GetItemById_AnswersTheMappedItem_UnknownIdIsNotFound()
        {
            var handler = new GetHandler(Mapper, Filled());

            var found = await handler.Handle(new GetItem(2), CancellationToken.None);
            var unknown = await handler.Handle(new GetItem(9), CancellationToken.None);

            Assert.Equal("beam", found.Value.Name);
            Assert.True(unknown.IsFailure);
        }
    }
}
