// Stand-in for the Bluetooth stack's managed API (wbtapiM): one contact (vCard) or one calendar
// entry (vCalendar) as BTWConfig.ParseVCard / ParseVCAL hand them to the caller's callback.
namespace wbtapiM
{
	public delegate void _ObjectParseCallback(long bda, BTWPIMObject obj, object o);
	public delegate void _ObjectParseVCalCallback(long bda, BTWVCalObject obj, object o);

	public class BTWPIMObject
	{
		// Name prefix, e.g. "Dr."; the job title is separate.
		internal string m_title = "", m_lastName = "", m_firstName = "", m_suffix = "", m_jobTitle = "",
			m_company = "", m_businessPhone = "", m_homePhone = "", m_businessFax = "", m_mobilePhone = "",
			m_businessAddress = "", m_homeAddress = "", m_email = "", m_note = "";

		public string GetTitle() { return m_title; }
		public string GetLastName() { return m_lastName; }
		public string GetFirstName() { return m_firstName; }
		public string GetSuffix() { return m_suffix; }
		public string GetJobTitle() { return m_jobTitle; }
		public string GetCompany() { return m_company; }
		public string GetBusinessPhone() { return m_businessPhone; }
		public string GetHomePhone() { return m_homePhone; }
		public string GetBusinessFax() { return m_businessFax; }
		public string GetBusinessAddress() { return m_businessAddress; }
		public string GetHomeAddress() { return m_homeAddress; }
		public string GetEmail() { return m_email; }
		public string GetNote() { return m_note; }
		public string GetMobilePhone() { return m_mobilePhone; }
	}

	public class BTWVCalObject
	{
		// Dates as written in the file, e.g. "20090315T143000Z".
		internal string m_startDate = "", m_endDate = "", m_summary = "", m_description = "";

		public string GetStartDate() { return m_startDate; }
		public string GetEndDate() { return m_endDate; }
		public string GetEventSummary() { return m_summary; }
		public string GetEventDescription() { return m_description; }
	}
}
