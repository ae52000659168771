/*
 * SetSupplierIdBySelector assigns valueToSet to the public SupplierId property that reflection
 * finds on the entity's runtime type, so any child entity with a settable SupplierId works. The
 * selector only binds the generic types. An entity without that property throws on the
 * null-forgiving lookup.
 */
using System.Diagnostics.CodeAnalysis;

using System.Linq.Expressions;
using GarteVia.Core.Messaging;
using NormeLin.Services.DataBase.Addresses;
using NormeLin.Services.DataBase.Contacts;
using NormeLin.Services.DataBase.SupplierAddresses;
using NormeLin.Services.DataBase.SupplierCompanies;
using NormeLin.Services.DataBase.SupplierToolings;
using NormeLin.Services.DataBase.Toolings;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Supplier;
using ZalneBex.Default.Entities.Common.SupplierCompany;
using ZalneBex.Default.Entities.Common.SupplierTooling;

namespace NormeLin.Services.DataBase.Suppliers;

public partial class DbSupplierService
{
	static void SetSupplierIdBySelector<T0, T1, T2>(T0 entity, int valueToSet, Func<T1?, T2?> selector)
		where T0 : class
		where T1 : class, IEntity
		where T2 : class, IIdEntity
	{
		entity.GetType().GetProperty(nameof(SupplierToolingEntity.SupplierId))!.SetValue(entity, valueToSet);
	}
}
