/*
 * Posts a content package to the backend, made of a metadata JSON part and one tile, then fetches
 * it back through the callback-based receive call. A TaskCompletionSource turns the success and
 * error callbacks into an awaitable result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using VellaLix.Utils.Common;
using VellaLix.Utils.http;
using Xunit;

namespace Service.Tests
{
    public class HttpConnectorTests
    {
        [Fact]
        public async Task ContentPostedFromFixedAndGrownStreamsCanBeFetched()
        {
            string server = "http://" + TestBackend.Address;
            string pathAndQuery = "/content_server/v1/putcontent?res_id=r1&platform=win";
            // The slice fileName "0.jpg" matches the dictionary key of the tile part. The content
            // JSON is nested as a string inside the metadata JSON.
            string content = JsonUtil.toJson(new { width = 8, height = 8, sliceWidth = 8, sliceHeight = 8, seq = 1, slices = new[] { new { cellId = 0, fileName = "0.jpg" } } });
            // The metadata part is made as the content sender makes it, over a fixed buffer.
            var tile = new MemoryStream();
            // Write leaves this growable stream positioned at 3. The metadata stream wraps a fixed
            // array at position 0, so one post covers both kinds of stream.
            tile.Write(new byte[] { 1, 2, 3 }, 0, 3);
            var files = new Dictionary<string, MemoryStream>
            {
                { "metadata.txt", new MemoryStream(Encoding.UTF8.GetBytes(JsonUtil.toJson(new { type = "frames", content = content }))) },
                { "0.jpg", tile }
            };
            Assert.True(HttpConnector.HttpPostData(server + pathAndQuery, pathAndQuery, 5000, files, "key"));

            var fetched = new TaskCompletionSource<HttpResponse>();
            // origin_seq=-1 is passed on the fetch. Whichever callback fires completes the task,
            // so the await either returns the response or rethrows the error.
            HttpConnector.postExecuteForContentRecv(new HttpGet(new Uri(server + "/content_server/v1/getcontent?res_id=r1&platform=win&origin_seq=-1")), "key",
                response => fetched.SetResult(response), error => fetched.SetException(error));
            Assert.True((await fetched.Task).isSuccess());
        }
    }
}
