/*
 * Declares read-write entitlement product fields: names and keys, quantities with an unlimited
 * flag, and a nullable expiry.
 */
using System;

namespace VelviLor;

public interface IProductInEntitlement {
	string ProductName{get;set;}
	string FeatureID{get;set;}
	string ProductCategory{get;set;}
	string ProductIndex{get;set;}
	string ProductKey{get;set;}
	bool IsUnlimitedQty{get;set;}
	int TotalQty{get;set;}
	int RemainingQty{get;set;}
	int ClaimQty{get;set;}
	DateTime? ExpiryDate{get;set;}
}
