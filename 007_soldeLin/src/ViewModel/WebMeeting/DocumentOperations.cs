/*
 * Parses meeting document lists from XML replies and runs an upload or remove request over a batch
 * of documents, splitting one progress indicator among them. UploadDocumentAndRefreshList and
 * RemoveDocumentAndRefreshList pass their action and weight function to
 * ForeachDocumentAndRefreshList. That method builds the master-key parameter from the conference,
 * runs ForeachDocument, then asks the server for the file list. RefreshMeetingDocuments replaces
 * the conference's document list with the parsed reply and carries the default flag over by file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using _soldeLin.Helpers.Concurrent;

namespace _soldeLin.ViewModel.WebMeeting
{
	public class DocumentOperations
	{
		/// <summary>
		/// Each call gets the shared master-key parameter and a StackedBusyIndicator sized to that
		/// document's share of the total weight.
		/// </summary>
		public delegate Response ActionMethod(IDocument document, IBusyIndicator busyIndicator, IParameter masterKeyParameter);
		public delegate long WeightMethod(IDocument document);
		private IWebMeeting _conference;

		public DocumentOperations(IWebMeeting conference)
		{
			_conference = conference;
		}

		public static IItemObservableList<IDocument> ParseDocuments(XmlDocument doc)
		{
			IItemObservableList<IDocument> documents = new ItemObservableList<IDocument>();

			try
			{
				// Only document elements under the root reply/documents path are read, and child
				// elements with other names are ignored.
				var documentNodes = doc.SelectNodes("/reply/documents/document");

				foreach (XmlNode documentNode in documentNodes)
				{
					var document = new Document();
					foreach (XmlNode properyNode in documentNode.ChildNodes)
					{
						if (properyNode.InnerText != null)
						{
							switch (properyNode.Name)
							{
								case "hashname": document.Hashname = properyNode.InnerText; break;
								case "filename": document.Filename = properyNode.InnerText; break;
								case "datetime": document.Timestamp = Convert.ToDateTime(properyNode.InnerText); break;
								case "size": document.Size = Convert.ToInt32(properyNode.InnerText); break;
							}
						}
					}
					documents.Add(document);
				}
			}
			catch (Exception ex)
			{
				// Documents parsed before the failing node are still returned, but the document
				// being built when a value fails to convert is not added.
				Log.Error("Error occurred when trying to set document parameters. Source xml: " + doc.ToString());
				Log.Exception(ex);
			}

			return documents;
		}

		public static long EqualWeight(IDocument document)
		{
			return 1;
		}

		public static long FileSizeWeight(IDocument document)
		{
			return document.Size;
		}

		public static Response ForeachDocument(IParameter masterKeyParameter, IBusyIndicator busyIndicator, IEnumerable<IDocument> documents, ActionMethod method, WeightMethod weight)
		{
			var isIndeterminate = busyIndicator.IsIndeterminate;
			string progressMessage = busyIndicator.Message;

			busyIndicator.IsIndeterminate = false;

			// For example, sizes 300 and 100 give a total of 400, so the first document gets 75
			// percent of the progress and the second 25 percent. A total of 0 becomes 1 so the
			// division cannot be by zero, and every share is then 0.
			long totalWeight = documents.Aggregate(0L,(sum, x) => sum + weight(x));
			if (totalWeight == 0)
			{
				totalWeight = 1;
			}

			foreach (var document in documents)
			{
				Response result = method(document, new StackedBusyIndicator(busyIndicator, weight(document) * 100d / totalWeight), masterKeyParameter);
				// The first failing action stops the loop and its response is returned, so later
				// documents are not processed.
				if (!result.Success)
				{
					return result;
				}
			}

			// On success, the indicator's mode and message are set back to their values from
			// before the loop.
			busyIndicator.IsIndeterminate = isIndeterminate;
			busyIndicator.Message = progressMessage;

			return new Response() { Success = true };
		}

		private Response ForeachDocumentAndRefreshList(object argument, IBusyIndicator busyIndicator, ActionMethod method, WeightMethod weight)
		{
			var documents = argument as IEnumerable<IDocument>;
			var masterKeyParameter = new Parameter("masterkey", _conference.MasterKey);

			var documentsResult = ForeachDocument(masterKeyParameter, busyIndicator, documents, method, weight);

			// The refresh runs whether or not the batch succeeded, so the list shows any documents
			// handled before a failure. A batch failure is still reported ahead of the refresh
			// result.
			busyIndicator.IsIndeterminate = true;
			var refreshResult = RefreshMeetingDocuments(masterKeyParameter);
			if (!documentsResult.Success)
			{
				return documentsResult;
			}

			return refreshResult;
		}

		public static Response UploadDocument(IDocument document, IBusyIndicator busyIndicator, IParameter masterKeyParameter)
		{
			busyIndicator.Message = String.Format(Application.Current.TryFindResource("WebMeeting_Upload_Message").ToString(), document.Filename);
			var requestParams = new WebMeetingRequestParameters("uploadfile", WebMeetingApi.UPLOAD_FILE_TIMEOUT, new List<IParameter>() { 
				masterKeyParameter,
				new Parameter("file", document)
			});
			requestParams.BusyIndicator = busyIndicator;
			var result = WebMeetingApi.ProcessWebRequest(requestParams);

			return result;
		}

		private static Response RemoveDocument(IDocument document, IBusyIndicator busyIndicator, IParameter masterKeyParameter)
		{
			var requestParams = new WebMeetingRequestParameters("removefile", WebMeetingApi.NORMAL_TIMEOUT, new List<IParameter>() { 
				masterKeyParameter,
				new Parameter("hashname", document.Hashname)
			});
			requestParams.BusyIndicator = busyIndicator;
			var result = WebMeetingApi.ProcessWebRequest(requestParams);
			
			return result;
		}

		public Response RemoveDocumentAndRefreshList(object argument, IBusyIndicator busyIndicator)
		{
			return ForeachDocumentAndRefreshList(argument, busyIndicator, RemoveDocument, EqualWeight);
		}

		public Response UploadDocumentAndRefreshList(object argument, IBusyIndicator busyIndicator)
		{
			return ForeachDocumentAndRefreshList(argument, busyIndicator, UploadDocument, FileSizeWeight);
		}

		private Response RefreshMeetingDocuments(IParameter masterKeyParameter)
		{
			Response response = WebMeetingApi.ProcessWebRequest("meetingfilelist", WebMeetingApi.NORMAL_TIMEOUT, new IParameter[] { masterKeyParameter });
			if (response.Success)
			{
				// The default document is remembered before the list is replaced, then found again
				// by file name, because parsing creates new document objects.
				var selectedDocument = _conference.Documents.FirstOrDefault(x => x.IsDefault);
				_conference.Documents = DocumentOperations.ParseDocuments(response.Value);
				if(selectedDocument!=null)
				{
					var newActive = _conference.Documents.FirstOrDefault(x => x.Filename == selectedDocument.Filename);
					if (newActive != null) newActive.IsDefault = true;
				}
			}
			return response;
		}
	}
}
