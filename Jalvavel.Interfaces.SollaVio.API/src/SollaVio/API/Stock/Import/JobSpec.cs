/*
 * Pairs a job string with an integer id in one mutable object; the constructor sets both through
 * the properties.
 */
namespace Jalvavel.Interfaces.SollaVio.API.Stock.Import {
  internal class JobSpec {
    string job;
    int id;
    internal string Job { get { return job; } set { job=value; } }
    internal int Id { get { return id; } set { id=value; } }
    internal JobSpec(string job, int id) {
      this.Job=job;
      this.Id=id;
    }
  }

}
