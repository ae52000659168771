/*
 * Bolt group placed by separate X and Y distance lists, each edited by index through add, get,
 * set, remove and count methods.
 */
using System;

namespace QuavoRio.Api.Model
{
    public interface IBoltArray : IBoltGroup, ITekla
    {
        bool AddBoltDistX(double DistX);
        bool AddBoltDistY(double DistY);
        double GetBoltDistX(int Index);
        int GetBoltDistXCount();
        double GetBoltDistY(int Index);
        int GetBoltDistYCount();
        bool RemoveBoltDistX(int Index);
        bool RemoveBoltDistY(int Index);
        bool SetBoltDistX(int Index, double DistX);
        bool SetBoltDistY(int Index, double DistY);
    }
}
