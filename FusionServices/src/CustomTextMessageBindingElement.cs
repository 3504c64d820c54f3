/*
 * Lets a WCF custom binding send SOAP text in a chosen charset. The binding element holds the
 * charset, media type and version. When the channel stack is built, it registers itself so the
 * transport below can get its encoder factory. That factory builds one encoder and returns it for
 * every message. The encoder writes through an XmlWriter set to the charset and parses replies
 * with a plain XmlReader, copying bytes into and out of pooled BufferManager buffers.
 */
using System;
using System.IO;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;

namespace FusionServices
{
    /// <summary>
    /// Text message encoding in a charset of choice (the host's web services take iso-8859-1),
    /// which the stock TextMessageEncodingBindingElement does not allow on .NET Framework.
    /// Used in a CustomBinding ahead of the HTTP transport, built in code.
    /// </summary>
    public class CustomTextMessageBindingElement : MessageEncodingBindingElement
    {
        private MessageVersion msgVersion;
        private string mediaType;
        private string encoding;

        public CustomTextMessageBindingElement(string encoding, string mediaType, MessageVersion msgVersion)
        {
            this.encoding = encoding;
            this.mediaType = mediaType;
            this.msgVersion = msgVersion;
        }

        /// <summary>
        /// Clone uses this to copy the element for the channel stack, and only the three settings
        /// are carried over, so any new field must be added here too.
        /// </summary>
        private CustomTextMessageBindingElement(CustomTextMessageBindingElement binding)
            : this(binding.encoding, binding.mediaType, binding.msgVersion)
        {
        }

        public override MessageVersion MessageVersion
        {
            get { return msgVersion; }
            set { msgVersion = value; }
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new CustomTextMessageEncoderFactory(mediaType, encoding, msgVersion);
        }

        public override BindingElement Clone()
        {
            return new CustomTextMessageBindingElement(this);
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            // Adding itself to the binding parameters lets the transport built next by
            // BuildInnerChannelFactory find this encoding element instead of falling back to its
            // default encoder.
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            return context.CanBuildInnerChannelFactory<TChannel>();
        }
    }

    public class CustomTextMessageEncoderFactory : MessageEncoderFactory
    {
        private MessageEncoder encoder;
        private MessageVersion version;

        public CustomTextMessageEncoderFactory(string mediaType, string charSet, MessageVersion version)
        {
            this.version = version;
            MediaType = mediaType;
            CharSet = charSet;
            encoder = new CustomTextMessageEncoder(this);
        }

        public string MediaType { get; private set; }

        public string CharSet { get; private set; }

        public override MessageEncoder Encoder
        {
            get { return encoder; }
        }

        public override MessageVersion MessageVersion
        {
            get { return version; }
        }
    }

    /// <summary>
    /// Writes messages with an XmlWriter in the factory's charset; reads replies with an XmlReader,
    /// which takes the charset from the reply's XML declaration.
    /// </summary>
    public class CustomTextMessageEncoder : MessageEncoder
    {
        private CustomTextMessageEncoderFactory factory;
        private XmlWriterSettings writerSettings;
        private string contentType;

        public CustomTextMessageEncoder(CustomTextMessageEncoderFactory factory)
        {
            this.factory = factory;
            writerSettings = new XmlWriterSettings();
            // Encoding.GetEncoding throws here, when the factory is constructed, if the charset
            // name is unknown.
            writerSettings.Encoding = Encoding.GetEncoding(factory.CharSet);
            // HeaderName is the name the encoding advertises, so iso-8859-1 with media type
            // text/xml gives text/xml; charset=iso-8859-1.
            contentType = string.Format("{0}; charset={1}", factory.MediaType, writerSettings.Encoding.HeaderName);
        }

        public override string ContentType
        {
            get { return contentType; }
        }

        public override string MediaType
        {
            get { return factory.MediaType; }
        }

        public override MessageVersion MessageVersion
        {
            get { return factory.MessageVersion; }
        }

        /// <summary>A reply in another charset of the same media type is read as well.</summary>
        public override bool IsContentTypeSupported(string contentType)
        {
            if (base.IsContentTypeSupported(contentType))
            {
                return true;
            }
            // With MediaType text/xml, the type text/xml; charset=utf-8 passes because the
            // character at index 8 is a semicolon, while text/xmlx fails that check.
            return contentType.StartsWith(MediaType, StringComparison.OrdinalIgnoreCase)
                && (contentType.Length == MediaType.Length || contentType[MediaType.Length] == ';');
        }

        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            byte[] msgContents = new byte[buffer.Count];
            Array.Copy(buffer.Array, buffer.Offset, msgContents, 0, msgContents.Length);
            // The pooled buffer is returned before parsing, which is why its bytes are first
            // copied into an array this method owns.
            bufferManager.ReturnBuffer(buffer.Array);
            return ReadMessage(new MemoryStream(msgContents), int.MaxValue, contentType);
        }

        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            XmlReader reader = XmlReader.Create(stream);
            return Message.CreateMessage(reader, maxSizeOfHeaders, MessageVersion);
        }

        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            MemoryStream stream = new MemoryStream();
            WriteMessage(message, stream);
            int messageLength = (int)stream.Length;
            // TakeBuffer may return a larger array, so the segment marks the message, with the
            // first messageOffset bytes left free for the caller.
            byte[] totalBytes = bufferManager.TakeBuffer(messageLength + messageOffset);
            // GetBuffer exposes the stream's internal array, which can be longer than the message,
            // so only messageLength bytes are copied.
            Array.Copy(stream.GetBuffer(), 0, totalBytes, messageOffset, messageLength);
            return new ArraySegment<byte>(totalBytes, messageOffset, messageLength);
        }

        public override void WriteMessage(Message message, Stream stream)
        {
            // Disposing the writer flushes it and, by default, leaves the stream open, so the
            // buffered overload above can then read the full length.
            using (XmlWriter writer = XmlWriter.Create(stream, writerSettings))
            {
                message.WriteMessage(writer);
            }
        }
    }
}
