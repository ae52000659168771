/*
 * Converts company and parameter objects into their DTO forms, and company DTOs back into Company
 * objects, by assigning matching properties one by one. Every method returns null for null input.
 * The two list methods build a new list by calling the single-item converter for each element, so
 * order is kept.
 */
using System.Collections.Generic;

using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;


namespace Jalvavel.Logic.Mappers.Base
{
    internal static class CompanyMapper
    {
        #region Methodes Internal

        /// <summary>
        /// Extension method on ICompany, also called directly by the list converter below; only Id,
        /// Name and Description are assigned.
        /// </summary>
        internal static CompanyDto CompanyToCompanyDto(
            this ICompany company)
        {
            CompanyDto _dtoObj = null;

            if (company != null)
            {
                _dtoObj = new CompanyDto()
                {
                    Id = company.Id,
                    Name = company.Name,
                    Description = company.Description
                };
            }

            return _dtoObj;
        }

        /// <summary>
        /// Reverse of CompanyToCompanyDto for the same three properties, but it takes the concrete
        /// CompanyDto rather than an interface.
        /// </summary>
        internal static Company CompanyDtoToCompany(
            CompanyDto companyDto)
        {
            Company _company = null;

            if (companyDto != null)
            {
                _company = new Company
                {
                    Id = companyDto.Id,
                    Name = companyDto.Name,
                    Description = companyDto.Description
                };
            }

            return _company;
        }

        /// <summary>
        /// A null list gives null, while an empty list gives a new empty list. A null element maps
        /// to a null entry, so the result count always equals the input count.
        /// </summary>
        internal static List<ICompanyDto> CompanyListToCompanyListDto(
            List<ICompany> companyList)
        {
            List<ICompanyDto> _companyDtoList = null;

            if (companyList != null)
            {
                _companyDtoList = new List<ICompanyDto>();

                if (companyList.Count > 0)
                {
                    foreach (ICompany _currComp in companyList)
                    {
                        _companyDtoList.Add(CompanyToCompanyDto(_currComp));
                    }
                }
            }

            return _companyDtoList;
        }

        /// <summary>
        /// Assigns CompanyId, Name, Description and Value; no Id is set here.
        /// </summary>
        internal static ParameterDto ParameterToParameterDto(
            IParameter parameter)
        {
            ParameterDto _dtoObj = null;

            if (parameter != null)
            {
                _dtoObj = new ParameterDto()
                {
                    CompanyId = parameter.CompanyId,
                    Description = parameter.Description,
                    Name = parameter.Name,
                    Value = parameter.Value
                };
            }

            return _dtoObj;
        }

        /// <summary>
        /// Same rules as the company list: null gives null, empty gives empty, null elements stay
        /// null.
        /// </summary>
        internal static List<IParameterDto> ParameterListToParameterListDto(
            List<IParameter> parameterList)
        {
            List<IParameterDto> _parameterDtoList = null;

            if (parameterList != null)
            {
                _parameterDtoList = new List<IParameterDto>();

                if (parameterList.Count > 0)
                {
                    foreach (IParameter _currParam in parameterList)
                    {
                        _parameterDtoList.Add(ParameterToParameterDto(_currParam));
                    }
                }
            }

            return _parameterDtoList;
        }

        #endregion Methodes Internal
    }
}
