/*
 * Loads companies through a CompanyReader and copies one company's option values into the static
 * CurrentCompany state. GetCompanyById and GetCompanyByEmpId each build a CompanyReaderArgs and
 * run a new reader inside a using block, so the reader is disposed before the result is returned.
 * GetCompanyById returns one company and GetCompanyByEmpId returns the reader's list. InitStatic
 * writes into shared static state, so any later code that reads CurrentCompany sees the last
 * company passed to it.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm.Company;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Api.Service
{
    using Company = Jalvavel.Processes.Api.Model.Company;

    public class CompanyService
    {
        /// <summary>
        /// Options default to None and configuration parameters are off unless the caller asks for
        /// them. GetFirst chooses the single company from the run result.
        /// </summary>
        public Company GetCompanyById(int cpyId, CompanyOptionType cpyOptions = CompanyOptionType.None, bool loadConfigParameters = false)
        {
            // Ids of zero or below are rejected before a reader is created.
            if (cpyId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(cpyId));
            }

            Company company = null;

            using (var init = new CompanyReader())
            {
                var args = new CompanyReaderArgs
                {
                    CompanyId = cpyId,
                    OptionsToLoad = cpyOptions,
                    LoadConfigParameters = loadConfigParameters
                };
                company = init.Run(args).GetFirst();
            }

            return company;
        }

        /// <summary>
        /// The default option set here is Probing, unlike GetCompanyById. Companies is returned as
        /// the reader filled it, with no filtering or copying.
        /// </summary>
        public List<Company> GetCompanyByEmpId(int empId, CompanyOptionType cpyOptions = CompanyOptionType.Probing)
        {
            if (empId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(empId));
            }

            List<Company> companies = null;

            using (var init = new CompanyReader())
            {
                var args = new CompanyReaderArgs
                {
                    EmployeeId = empId,
                    OptionsToLoad = cpyOptions
                };
                companies = init.Run(args).Companies;
            }

            return companies;
        }

        /// <summary>
        /// A null company leaves CurrentCompany unchanged. For any non-null company, ID and Name
        /// are always overwritten, even when the id is zero, negative, or at or above
        /// IdMultiSociete. Option fields change only for ids strictly between 0 and IdMultiSociete.
        /// An option the company lacks keeps its previous value: if company A with AutoMark is
        /// passed and then company B without it, A's AutoMarkingOptions stays in place.
        /// </summary>
        public void InitStatic(Company company)
        {
            if (company != null)
            {
                CurrentCompany.ID = company.Id;
                CurrentCompany.Name = company.Name;

                // The range checks test CurrentCompany.ID, which was just copied from company.Id.
                if (CurrentCompany.ID > 0)
                {
                    if (CurrentCompany.ID < ValvoNia.Base.Configuration.Constants.IdMultiSociete)
                    {
                        // Each option follows the same pattern. HasOption guards GetOption, so
                        // Value is read only for options the company reports having.
                        if (company.HasOption(CompanyOptionType.AutoMark))
                        {
                            CurrentCompany.AutoMarkingOptions = company.GetOption(CompanyOptionType.AutoMark).Value;
                        }

                        if (company.HasOption(CompanyOptionType.WeldSymbol))
                        {
                            CurrentCompany.WeldSymbolOptions = company.GetOption(CompanyOptionType.WeldSymbol).Value;
                        }

                        if (company.HasOption(CompanyOptionType.Scribing))
                        {
                            CurrentCompany.ScribingOptions = company.GetOption(CompanyOptionType.Scribing).Value;
                        }

                        if (company.HasOption(CompanyOptionType.Leadcut))
                        {
                            CurrentCompany.LeadcutOptions = company.GetOption(CompanyOptionType.Leadcut).Value;
                        }

                        if (company.HasOption(CompanyOptionType.ShopDrawing))
                        {
                            CurrentCompany.ShopDrawingOptions = company.GetOption(CompanyOptionType.ShopDrawing).Value;
                        }

                        if (company.HasOption(CompanyOptionType.Dimensioning))
                        {
                            CurrentCompany.DimensioningOptions = company.GetOption(CompanyOptionType.Dimensioning).Value;
                        }

                        if (company.HasOption(CompanyOptionType.ErectionMark))
                        {
                            CurrentCompany.ErectionMarkOptions = company.GetOption(CompanyOptionType.ErectionMark).Value;
                        }

                        if (company.HasOption(CompanyOptionType.Drafter))
                        {
                            CurrentCompany.DrafterOptions = company.GetOption(CompanyOptionType.Drafter).Value;
                        }

                        if (company.HasOption(CompanyOptionType.ProbingAssignment))
                        {
                            CurrentCompany.ProbingAssignOptions = company.GetOption(CompanyOptionType.ProbingAssignment).Value;
                        }

                        if (company.HasOption(CompanyOptionType.CuttingZone))
                        {
                            CurrentCompany.CuttingZoneOptions = company.GetOption(CompanyOptionType.CuttingZone).Value;
                        }

                        if (company.HasOption(CompanyOptionType.RotationPriority))
                        {
                            CurrentCompany.RotationPriorityOptions = company.GetOption(CompanyOptionType.RotationPriority).Value;
                        }
                    }
                }
            }
        }
    }
}
