// EMS 5.3 customer models that CustomerApiClt names but that did not come. Nothing reads a member of them, so they
// hold none.
namespace VelviLor.EMS53.Customer
{
    public class AddCustomerBody { }
    public class AddCustomerResponse { }
    public class GetCustomerResponse { }
    public class SearchCustomerResponse { }
    public enum State { }
    public enum SearchPattern { }
}
