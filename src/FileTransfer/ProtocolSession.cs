/*
 * Writes a nested markup document one call at a time, encoding the text and sending the bytes to a
 * file, to a caller-supplied stream, or to an in-memory buffer when neither is set. Every public
 * write call first goes through PrepareAction, which opens the output lazily, checks that the call
 * may follow the previous one (recorded in lastAction), and closes a pending start tag before
 * content follows. Open elements sit on elementStack with their namespace declarations, and
 * FindNamespace searches that stack so that a declaration is added only when no element already
 * binds the same prefix to the same URI. Pending declarations are written out by CloseStartTag
 * when the start tag ends. ResetSession and DrainAndClose end a run and clear the shared state.
 */
using System;
using System.Windows.Forms;

namespace FileTransfer
{
    /// <summary>
    /// 요소, 속성, 네임스페이스 선언을 출력하는 세션
    /// </summary>
    internal sealed class ProtocolSession : TraceRecorder
    {
        /// <summary>
        /// 에러 리스너
        /// </summary>
        private IXmlwComponent errorSink;

        /// <summary>
        /// 출력 파일 경로
        /// </summary>
        private string outputPath;

        /// <summary>
        /// 들여쓰기 문자열
        /// </summary>
        private string indentText;

        /// <summary>
        /// 줄바꿈 문자열
        /// </summary>
        private string lineBreakText;

        /// <summary>
        /// 외부 출력 스트림
        /// </summary>
        private StreamWrapper externalStream;

        /// <summary>
        /// 현재 출력 스트림
        /// </summary>
        private StreamWrapper outputStream;

        /// <summary>
        /// 외부 스트림 종료 여부
        /// </summary>
        private bool closeExternalStream;

        /// <summary>
        /// 출력 스트림 종료 여부
        /// </summary>
        private bool closeOnFinish;

        /// <summary>
        /// 버퍼 
        /// </summary>
        private GrowableByteBuffer outputBuffer;

        /// <summary>
        /// 요소 스택
        /// </summary>
        private ObjectStack elementStack;

        /// <summary>
        /// 직전 동작 종류
        /// </summary>
        private int lastAction;

        /// <summary>
        /// 요소 중첩 깊이
        /// </summary>
        private int depth;

        /// <summary>
        /// 따옴표 문자
        /// </summary>
        private char quoteChar;

        /// <summary>
        /// 출력 발생 여부
        /// </summary>
        private bool hasOutput;

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="owner">에러를 전달받을 컴포넌트</param>
        /// <param name="config">기반 클래스에 전달할 객체</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ProtocolSession(object owner,
                  object config
                  ): base(config)
        {
            // With an empty path and no external stream, PrepareAction opens nothing, so output
            // collects in outputBuffer until SetLogPath or SetExternalOutput supplies a
            // destination.
            this.outputPath = IEngineAccess.Empty;
            this.indentText = StringTable.StringLookup.GetString(47032);
            this.lineBreakText = IEngineAccess.CrLf;
            this.externalStream = null;
            this.outputStream = null;
            // By default a caller-supplied stream is closed by CloseOutput once it has been used,
            // because PrepareAction copies this flag into closeOnFinish when it adopts the stream.
            this.closeExternalStream = true;
            this.closeOnFinish = true;
            this.outputBuffer = new GrowableByteBuffer();
            this.elementStack = new ObjectStack();
            // Zero means nothing has been written yet; action 7 (the document declaration) is
            // accepted only in this state or right after an element has been closed.
            this.lastAction = 0;
            this.depth = 0;
            // WriteQuotedValue wraps every attribute value, namespace URI and declaration value in
            // this character.
            this.quoteChar = '\"';
            this.hasOutput = false;
            // If the owner is not an IXmlwComponent, errorSink stays null and FireError discards
            // errors.
            if ( owner is IXmlwComponent )
            {
                this.errorSink = ( IXmlwComponent )owner;
            }
            // The charset name comes from the string table and is passed to the base class.
            this.SetCharset(StringTable.StringLookup.GetString(324650));
        }

        /// <summary>
        /// 출력 파일 경로 리턴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetLogPath()
        {
            return this.outputPath;
        }

        /// <summary>
        /// 출력 파일 경로 설정
        /// </summary>
        /// <param name="path">출력 파일 경로</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetLogPath(string path)
        {
            // A null path becomes empty so that the Length checks in PrepareAction never see null.
            // A non-empty path drops any external stream, so a file and an external stream are
            // never both pending. The change only matters the next time PrepareAction finds no
            // open stream.
            this.outputPath = path == null? IEngineAccess.Empty: path;
            if ( 0 < this.outputPath.Length )
            {
                this.externalStream = null;
            }
        }

        /// <summary>
        /// 들여쓰기 문자열 리턴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetClosingLine()
        {
            return this.indentText;
        }

        /// <summary>
        /// 들여쓰기 문자열 설정
        /// </summary>
        /// <param name="text">들여쓰기 문자열</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetClosingLine(string text)
        {
            // Null becomes empty, and an empty indent string makes WriteIndent write no
            // indentation at any depth.
            this.indentText = text == null? IEngineAccess.Empty: text;
        }

        /// <summary>
        /// 줄바꿈 문자열 리턴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetOpeningLine()
        {
            return this.lineBreakText;
        }

        /// <summary>
        /// 줄바꿈 문자열 설정
        /// </summary>
        /// <param name="text">줄바꿈 문자열</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetOpeningLine(string text)
        {
            // Null becomes empty, and an empty string makes WriteIndent skip the line break,
            // although indentation can still be written.
            this.lineBreakText = text == null? IEngineAccess.Empty: text;
        }

        /// <summary>
        /// 외부 스트림 종료 여부 리턴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetAppendMode()
        {
            // Returns the flag that decides whether a caller-supplied stream is closed when output
            // ends.
            return this.closeExternalStream;
        }

        /// <summary>
        /// 외부 스트림 종료 여부 설정
        /// </summary>
        /// <param name="value">외부 스트림 종료 여부</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetAppendMode(bool value)
        {
            // The new value is read only when PrepareAction next adopts the external stream, so it
            // does not change a stream that is already open.
            this.closeExternalStream = value;
        }

        /// <summary>
        /// 따옴표 문자 리턴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public char GetQuoteChar()
        {
            return this.quoteChar;
        }

        /// <summary>
        /// 따옴표 문자 설정
        /// </summary>
        /// <param name="value">따옴표 문자</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetQuoteChar(char value)
        {
            // Any character is accepted. It is used for every quoted value written after this
            // call.
            this.quoteChar = value;
        }

        /// <summary>
        /// 버퍼 리턴
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte[] GetBuffer()
        {
            // Holds only the bytes written while no output stream was open; bytes sent to a file
            // or an external stream never appear here.
            return this.outputBuffer.ToArray();
        }

        /// <summary>
        /// 설정 명령 처리
        /// </summary>
        /// <param name="option">설정 명령</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override string ProcessCommand(OptionSpec option)
        {
            // Setting an option returns this empty string; only a query returns a value.
            string s = IEngineAccess.Empty;
            // The first option name controls the flag that decides whether the external stream is
            // closed.
            if ( option.MatchesName(StringTable.StringLookup.GetString(359378)))
            {
                // The flag form is a query: concatenating the bool with an empty string yields
                // "True" or "False".
                if ( option.IsFlag())
                {
                    s = IEngineAccess.Empty + this.GetAppendMode();
                }
                else
                {
                    // Any other form sets the flag from the option's truth value.
                    this.SetAppendMode(option.IsTruthy());
                }
            }
            else if ( option.MatchesName(StringTable.StringLookup.GetString(359404)))
            {
                // The second option name controls the quote character.
                if ( option.IsFlag())
                {
                    // Concatenating the char with an empty string returns it as a one-character
                    // string.
                    s = IEngineAccess.Empty + this.GetQuoteChar();
                }
                else
                {
                    // Only the first character of the value is used. For example, a value of "'x"
                    // sets the quote to an apostrophe.
                    this.SetQuoteChar(option.GetValue()[0]);
                }
            }
            else
            {
                // Names not recognised here are passed to the base class, and its answer is
                // returned.
                s = base.ProcessCommand(option);
            }
            return s;
        }

        /// <summary>
        /// 상태 초기화
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetSession()
        {
            // A ProtocolException from closing is ignored so that the buffer and stack are always
            // cleared. Unlike DrainAndClose, this discards open elements without writing their end
            // tags.
            try
            {
                this.CloseOutput();
            }
            catch ( ProtocolException )
            {
            }
            // After this reset, GetBuffer no longer returns bytes from the earlier run, and the
            // next write starts with no leading line break because hasOutput is false.
            this.outputBuffer.Reset();
            this.elementStack.Clear();
            this.lastAction = 0;
            this.depth = 0;
            this.hasOutput = false;
        }

        /// <summary>
        /// 열린 요소를 모두 닫고 출력 종료
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrainAndClose()
        {
            // The first failure is kept so that the stream is still closed and the state cleared
            // before the error reaches the caller.
            ProtocolException xc = null;
            try
            {
                // Each FlushEntries call writes one end tag (or self-closes) and pops one element,
                // so the loop runs once per open element. An exception leaves the loop early.
                while(0 < this.elementStack.Count())
                {
                    this.FlushEntries();
                }
            }
            catch ( ProtocolException gc )
            {
                xc = gc;
            }
            // The output is closed even if closing an element failed.
            this.CloseOutput();
            this.elementStack.Clear();
            this.lastAction = 0;
            this.depth = 0;
            if ( xc != null )
            {
                // The saved error is rethrown only after the session is back in its start state.
                throw xc;
            }
        }

        /// <summary>
        /// 외부 출력 스트림 설정
        /// </summary>
        /// <param name="stream">외부 출력 스트림</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetExternalOutput(StreamWrapper stream)
        {
            // A non-null stream clears the path, so PrepareAction adopts this stream the next time
            // no stream is open. Passing null leaves the path unchanged.
            this.externalStream = stream;
            if ( this.externalStream != null )
            {
                this.outputPath = IEngineAccess.Empty;
            }
        }

        /// <summary>
        /// 요소 시작
        /// </summary>
        /// <param name="name">요소 이름</param>
        /// <param name="namespaceUri">네임스페이스</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RegisterEntry(string name, string namespaceUri)
        {
            // One-element arrays serve as output parameters for SplitQualifiedName.
            string[] localName = new string[1];
            string[] prefix = new string[1];
            // An invalid name throws error 402 before anything is written.
            this.SplitQualifiedName(name, prefix, localName);
            // This runs before the push so that CloseStartTag, which peeks at the top, closes the
            // parent's pending start tag and not the new element's. It also writes the indent and
            // raises depth.
            this.PrepareAction(1);
            OpenElement jm = new OpenElement(prefix[0], localName[0], namespaceUri);
            if ( this.elementStack.IsEmpty())
            {
                // The root element gets a binding of the empty prefix to the empty URI. It is
                // already marked optional, so CloseStartTag never writes it, but FindNamespace can
                // still match it, so unprefixed elements with no namespace need no declaration.
                jm.AddChild("", "").SetOptional(true);
            }
            this.elementStack.Push( jm);
            // With r true, a conflicting binding returns null instead of throwing, and the new
            // element gets its own declaration. That declaration is written when its start tag
            // closes.
            if ( this.FindNamespace(prefix[0], namespaceUri, true) == null)
            {
                jm.AddChild(prefix[0], namespaceUri);
            }
            // Only the tag opening and the qualified name are written here. Attributes and
            // namespace declarations may follow until another action closes the start tag.
            this.WriteText(StringTable.StringLookup.GetString(19518) + name);
        }

        /// <summary>
        /// 요소 종료
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void FlushEntries()
        {
            // PrepareAction(2) needs the element still on the stack to write its end tag or
            // self-close it, so the pop must come after. With an empty stack it throws 401 before
            // anything is popped.
            this.PrepareAction(2);
            this.elementStack.Pop();
        }

        /// <summary>
        /// 텍스트를 가진 요소 쓰기
        /// </summary>
        /// <param name="name">요소 이름</param>
        /// <param name="namespaceUri">네임스페이스</param>
        /// <param name="text">텍스트</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddEntryAndFlush(string name, string namespaceUri, string text)
        {
            // When the text is null or empty, WriteEscaped writes nothing and lastAction stays 1.
            // FlushEntries then self-closes the element; for example, ("a", "", "") produces a
            // self-closed a element and no end tag.
            this.RegisterEntry(name, namespaceUri);
            this.WriteEscaped(text);
            this.FlushEntries();
        }

        /// <summary>
        /// 속성 쓰기
        /// </summary>
        /// <param name="name">속성 이름</param>
        /// <param name="namespaceUri">네임스페이스</param>
        /// <param name="value">속성 값</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateEntry(string name, string namespaceUri, string value)
        {
            string[] localName = new string[1];
            string[] prefix = new string[1];
            this.SplitQualifiedName(name, prefix, localName);
            // Throws 401 unless the previous action was an element start or another attribute, so
            // attributes must come directly after RegisterEntry.
            this.PrepareAction(3);
            // An attribute with the special prefix is written as given, with no namespace
            // bookkeeping.
            if ( this.IsSpecialPrefix(prefix[0], localName[0]))
            {
                this.WriteText(StringTable.StringLookup.GetString(6374) + name + StringTable.StringLookup.GetString(19356));
                // The value is escaped and wrapped in the current quote character.
                this.WriteQuotedValue(value);
            }
            else if ( this.IsNamespaceDeclaration(prefix, localName))
            {
                // Nothing is recorded if some element already binds this prefix to the same value.
                // A different binding does not throw here because r is true.
                if ( this.FindNamespace(localName[0], value, true) == null)
                {
                    ((OpenElement)this.elementStack.Peek()).AddChild(localName[0], value);
                }
            }
            else
            {
                this.WriteText(StringTable.StringLookup.GetString(6374) + name + StringTable.StringLookup.GetString(19356));
                this.WriteQuotedValue(value);
                // An attribute with neither a prefix nor a namespace needs no declaration.
                if ( !( this.IsNullOrEmpty(prefix[0]) && this.IsNullOrEmpty(namespaceUri)))
                {
                    if ( this.IsNullOrEmpty(prefix[0]))
                    {
                        // An unprefixed attribute that has a namespace takes the current element's
                        // prefix for its declaration.
                        prefix[0] = ((OpenElement)this.elementStack.Peek()).prefix;
                    }
                    // With r false, a different URI already bound to this prefix on the stack
                    // entry at index 0 throws 401. A conflict found further along returns null,
                    // and a new declaration is added to the current element.
                    if ( this.FindNamespace(prefix[0], namespaceUri, false) == null)
                    {
                        ((OpenElement)this.elementStack.Peek()).AddChild(prefix[0], namespaceUri);
                    }
                }
            }
        }

        /// <summary>
        /// [출력] 이스케이프한 텍스트 쓰기
        /// </summary>
        /// <param name="text">텍스트</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteEscaped(string text)
        {
            // Null or empty text writes nothing and leaves lastAction unchanged, so a following
            // FlushEntries can still self-close the element.
            if ( text != null && 0 < text.Length )
            {
                // Action 4 requires an open element and locks it. WriteIndent then writes no line
                // breaks inside it, which keeps mixed text and markup together.
                this.PrepareAction(4);
                this.WriteString(text, true);
            }
        }

        /// <summary>
        /// [출력] 원시 문자열 쓰기
        /// </summary>
        /// <param name="text">문자열</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteRaw(string text)
        {
            // Action 8 writes the text unescaped. It locks the current element if there is one,
            // but unlike action 4 it is also allowed at the top level.
            if ( text != null && 0 < text.Length )
            {
                this.PrepareAction(8);
                this.WriteString(text, false);
            }
        }

        /// <summary>
        /// [출력] 앞뒤 표지로 감싼 이스케이프 텍스트 쓰기
        /// </summary>
        /// <param name="text">텍스트</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteQuoted(string text)
        {
            // Action 5 starts on a new indented line and does not lock the element. The text is
            // escaped and placed between two looked-up markers that are written unescaped.
            if ( text != null && 0 < text.Length )
            {
                this.PrepareAction(5);
                this.WriteText(StringTable.StringLookup.GetString(359426));
                this.WriteString(text, true);
                this.WriteText(StringTable.StringLookup.GetString(359440));
            }
        }

        /// <summary>
        /// [출력] 앞뒤 표지로 감싼 문자열 쓰기
        /// </summary>
        /// <param name="text">문자열</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteTagged(string text)
        {
            // Action 6 writes the markers and the text together, unescaped, and locks the current
            // element if one is open.
            if ( text != null && 0 < text.Length )
            {
                this.PrepareAction(6);
                this.WriteString(StringTable.StringLookup.GetString(359452) + text + StringTable.StringLookup.GetString(273626), false);
            }
        }

        /// <summary>
        /// [출력] 문서 선언 쓰기
        /// </summary>
        /// <param name="version">선언 값</param>
        /// <param name="includeEncoding">인코딩 표기 여부</param>
        /// <param name="includeStandalone">독립 문서 표기 여부</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void WriteStatus(string version, bool includeEncoding, bool includeStandalone)
        {
            // Throws 401 unless nothing has been written yet or the previous action closed an
            // element.
            this.PrepareAction(7);
            this.WriteText(StringTable.StringLookup.GetString(359474));
            // The version value is escaped and quoted like an attribute value.
            this.WriteQuotedValue(version);
            if ( includeEncoding )
            {
                this.WriteText(StringTable.StringLookup.GetString(359506));
                // The encoding written is whatever Codec currently reports.
                this.WriteQuotedValue(Codec.GetCharset());
            }
            if ( includeStandalone )
            {
                this.WriteText(StringTable.StringLookup.GetString(359530));
                // The standalone value is a fixed string from the string table.
                this.WriteQuotedValue(StringTable.StringLookup.GetString(335020));
            }
            this.WriteText(StringTable.StringLookup.GetString(359558));
        }

        /// <summary>
        /// 문자열 NULL 또는 빈 값 판단
        /// </summary>
        /// <param name="z">값</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsNullOrEmpty(string z)
        {
            return ( z == null ) || ( z.Length == 0 );
        }

        /// <summary>
        /// 이름 형식 체크 및 접두어 분리
        /// </summary>
        /// <param name="name">이름</param>
        /// <param name="prefix">접두어</param>
        /// <param name="localName">로컬 이름</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SplitQualifiedName(string name, string[] prefix, string[] localName)
        {
            // Defaults to no prefix and the whole name as the local part.
            prefix[0] = "";
            localName[0] = name;
            bool j = false;
            // Only the first colon splits the name. For example, "ns:item" gives prefix "ns" and
            // local name "item", while "a:b:c" leaves a colon in the local part, and IsValidName
            // rejects it.
            int reh = name.IndexOf(':');
            // A leading colon (index 0) matches neither branch, so j stays false and the name is
            // rejected.
            if ( 0 < reh )
            {
                prefix[0] = StringUtil.SubstringRange(name, 0, reh);
                localName[0] = StringUtil.SubstringFrom(name, ( reh + 1 ));
                j = this.IsValidName(prefix[0]) && this.IsValidName(localName[0]);
            }
            else if ( reh < 0 )
            {
                j = this.IsValidName(localName[0]);
            }
            if ( !j )
            {
                // Error 402 carries the offending name between two looked-up strings.
                throw new ProtocolException(402, StringTable.StringLookup.GetString(359566) + name + StringTable.StringLookup.GetString(285300));
            }
        }

        /// <summary>
        /// 이름 형식 체크
        /// </summary>
        /// <param name="s">이름</param>
        private bool IsValidName(string s)
        {
            // An empty part fails; for example, "a:" gives an empty local name and is rejected.
            if ( s.Length == 0 )
            {
                return false;
            }
            // 첫 글자는 이름 시작 문자여야 함
            if ( !this.IsNameStartChar(s[0]))
            {
                return false;
            }
            int index;
            for ( index = 1; index < s.Length; index++ )
            {
                char ch = s[index];
                // Later characters may also be a hyphen, period, ASCII digit, middle dot or any
                // Unicode letter. So "item-2" passes, while "2item" fails on its first character.
                if ( !this.IsNameStartChar( ch) && !( ch == '-' || ch == '.' || ( '0' <= ch && ch <= '9' ) || ch == '·' || Char.IsLetter( ch) ) )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 이름 시작 문자 판단
        /// </summary>
        /// <param name="c">문자</param>
        private bool IsNameStartChar(char c)
        {
            // Only ASCII letters and the underscore count; non-ASCII letters are allowed only
            // after the first position.
            return ( c == '_' ) || ( 'A' <= c && c <= 'Z' ) || ( 'a' <= c && c <= 'z' );
        }

        /// <summary>
        /// 네임스페이스 선언 속성 판단
        /// </summary>
        /// <param name="o">접두어</param>
        /// <param name="c">로컬 이름</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsNamespaceDeclaration(string[] o, string[] c)
        {
            // A prefix equal to the looked-up string declares the prefix named by the local part.
            if ( o[0].Equals(StringTable.StringLookup.GetString(296894)))
            {
                return true;
            }
            // An unprefixed name equal to that string declares the empty prefix. The local part is
            // set to empty in the caller's array so that UpdateEntry records it that way.
            if ( o[0].Length == 0 && c[0].Equals(StringTable.StringLookup.GetString(296894)))
            {
                c[0] = "";
                return true;
            }
            return false;
        }

        /// <summary>
        /// 특수 접두어 판단
        /// </summary>
        /// <param name="o">접두어</param>
        /// <param name="c">로컬 이름</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsSpecialPrefix(string o, string c)
        {
            // Only the prefix is compared; the local name plays no part.
            return o.Equals(StringTable.StringLookup.GetString(312496));
        }

        /// <summary>
        /// 출력 준비 및 동작 순서 검사
        /// </summary>
        /// <param name="t">동작 종류</param>
        private void PrepareAction(int t)
        {
            // The output is opened on the first action after construction or after CloseOutput. A
            // path takes precedence over an external stream. If neither is set, outputStream stays
            // null and WriteBytes buffers the bytes.
            if ( this.outputStream == null )
            {
                if ( 0 < this.outputPath.Length )
                {
                    try
                    {
                        // A file opened here is always closed by CloseOutput, and clearing
                        // hasOutput means the document does not start with a line break.
                        this.outputStream = new FileWriteStream(this.outputPath);
                        this.closeOnFinish = true;
                        this.hasOutput = false;
                    }
                    catch ( System.IO.IOException )
                    {
                        // An IOException while opening becomes error 306, with the path in the
                        // message.
                        string f = StringTable.StringLookup.GetString(290600) + this.outputPath + StringTable.StringLookup.GetString(285300);
                        throw new ProtocolException(306, f);
                    }
                }
                else if ( this.externalStream != null )
                {
                    this.outputStream = this.externalStream;
                    // Whether the adopted stream is closed later follows closeExternalStream at
                    // the moment of adoption.
                    this.closeOnFinish = this.closeExternalStream;
                    this.hasOutput = false;
                }
            }
            // The top element, or null at the top level, is used for end tags and locking.
            OpenElement d;
            if ( !this.elementStack.IsEmpty())
            {
                d = ( OpenElement )this.elementStack.Peek();
            }
            else
            {
                d = null;
            }
            switch ( t )
            {
                // A pending start tag is ended normally. Then an indent is written at the current
                // depth, and depth is raised for the element. For example, after a root start, a
                // child start writes a line break plus one indent and leaves depth at 2.
                case 1:
                if ( this.lastAction == 1 || this.lastAction == 3 )
                {
                    this.CloseStartTag(false);
                }
                this.WriteIndent();
                this.depth = this.depth + 1;
                break;

                // Throws 401 with no open element. If nothing followed the start tag or its
                // attributes, the element is self-closed; otherwise depth drops first, so the end
                // tag lines up with its start tag.
                case 2:
                if ( this.elementStack.IsEmpty())
                {
                    throw new ProtocolException(401, StringTable.StringLookup.GetString(359608));
                }
                if ( this.lastAction == 1 || this.lastAction == 3 )
                {
                    this.CloseStartTag(true);
                    this.depth = this.depth - 1;
                }
                else
                {
                    this.depth = this.depth - 1;
                    // Inside a locked element WriteIndent writes nothing, so text content and its
                    // end tag stay on one line.
                    this.WriteIndent();
                    this.WriteText(StringTable.StringLookup.GetString(296986) + d.GetFullName() + StringTable.StringLookup.GetString(19524));
                }
                break;

                // Attributes are allowed only while a start tag is still open.
                case 3:
                if ( this.lastAction != 1 && this.lastAction != 3 )
                {
                    throw new ProtocolException(401, StringTable.StringLookup.GetString(359738));
                }
                break;

                // Text needs an open element; the lock suppresses later line breaks inside it.
                case 4:
                if ( this.elementStack.IsEmpty())
                {
                    throw new ProtocolException(401, StringTable.StringLookup.GetString(359674));
                }
                if ( this.lastAction == 1 || this.lastAction == 3 )
                {
                    this.CloseStartTag(false);
                }
                // d is non-null here because the empty-stack case has already thrown.
                d.isLocked = true;
                break;

                // Does not lock, so the next element still starts on its own line.
                case 5:
                if ( this.lastAction == 1 || this.lastAction == 3 )
                {
                    this.CloseStartTag(false);
                }
                this.WriteIndent();
                break;

                case 6:
                if ( this.lastAction == 1 || this.lastAction == 3 )
                {
                    this.CloseStartTag(false);
                }
                if ( d != null )
                {
                    d.isLocked = true;
                }
                break;

                // The declaration must come first or directly after an element closes.
                case 7:
                if ( this.lastAction != 0 && this.lastAction != 2 )
                {
                    throw new ProtocolException(401, StringTable.StringLookup.GetString(359826));
                }
                break;

                case 8:
                if ( this.lastAction == 1 || this.lastAction == 3 )
                {
                    this.CloseStartTag(false);
                }
                if ( d != null )
                {
                    d.isLocked = true;
                }
                break;

                default:
                break;
            }
            // Reached only when no check above has thrown, so a rejected call leaves the previous
            // action in place.
            this.lastAction = t;
        }

        /// <summary>
        /// 시작 태그 닫기 (미출력 네임스페이스 선언 포함)
        /// </summary>
        /// <param name="selfClose">빈 요소로 닫을지 여부</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseStartTag(bool selfClose)
        {
            // The top element is the one whose start tag is still open.
            OpenElement dm = ( OpenElement )this.elementStack.Peek();
            int h;
            for ( h = 0; h < dm.children.GetCount(); h++ )
            {
                NamespaceDeclaration bs = ( NamespaceDeclaration )dm.children.GetAt( h);
                // Only declarations not yet written are output, and marking them optional ensures
                // each one is written at most once.
                if ( !bs.IsOptional())
                {
                    bs.SetOptional( true);
                    this.WriteText(StringTable.StringLookup.GetString(296848));
                    // An empty prefix produces the default-namespace form with no prefix part.
                    if ( bs.GetPrefix().Length > 0 )
                    {
                        this.WriteText(StringTable.StringLookup.GetString(1324) + bs.GetPrefix());
                    }
                    this.WriteText(StringTable.StringLookup.GetString(19356));
                    // The declaration's local name holds the URI, which is written quoted and
                    // escaped.
                    this.WriteQuotedValue(bs.GetLocalName());
                }
            }
            // selfClose chooses between the empty-element ending and the normal start-tag ending.
            this.WriteText(selfClose? StringTable.StringLookup.GetString(359920): StringTable.StringLookup.GetString(19524));
        }

        /// <summary>
        /// 이미 등록된 네임스페이스 얻기
        /// </summary>
        /// <param name="o">접두어</param>
        /// <param name="c">네임스페이스</param>
        /// <param name="r">불일치 허용 여부</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private NamespaceDeclaration FindNamespace(string o, string c, bool r)
        {
            // Visits stack entries in index order, and the first entry that binds the prefix
            // decides the result. A match on the URI returns that declaration. A mismatch returns
            // null when r is true or the entry is beyond index 0; otherwise it throws 401. For
            // example, index 0 binding "p" to "u1" with a request of ("p", "u2", false) throws.
            int w = 0;
            while ( w < this.elementStack.Count())
            {
                OpenElement dm = ( OpenElement )this.elementStack.PeekAt( w);
                NamespaceDeclaration bs = dm.FindChild( o);
                if ( bs != null )
                {
                    if ( bs.MatchesName( c))
                    {
                        return bs;
                    }
                    else if ( w > 0 || r )
                    {
                        return null;
                    }
                    else
                    {
                        string k = StringTable.StringLookup.GetString(359930) + o + StringTable.StringLookup.GetString(359958) + c + StringTable.StringLookup.GetString(360028) + bs.GetLocalName() + StringTable.StringLookup.GetString(285300);
                        throw new ProtocolException(401, k);
                    }
                }
                w = w + 1;
            }
            return null;
        }

        /// <summary>
        /// 줄바꿈 및 들여쓰기 출력
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteIndent()
        {
            // Before the first byte is written nothing is emitted, so the output does not begin
            // with a blank line.
            if ( !this.hasOutput)
            {
                return;
            }
            if ( !this.elementStack.IsEmpty())
            {
                OpenElement dm = ( OpenElement )this.elementStack.Peek();
                // A locked element, one that holds text or raw content, gets no line breaks or
                // indentation.
                if ( dm.isLocked )
                {
                    return;
                }
            }
            if ( this.lineBreakText.Length > 0 )
            {
                this.WriteText(this.lineBreakText);
            }
            if ( this.indentText.Length > 0 )
            {
                int w;
                // The indent string is written once per level; at depth 2 it is written twice.
                for ( w = 0; w < this.depth; w++ )
                {
                    this.WriteText(this.indentText);
                }
            }
        }

        /// <summary>
        /// 따옴표로 감싼 값 출력
        /// </summary>
        /// <param name="d">값</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteQuotedValue(string d)
        {
            // The value is escaped before quoting, but the quote character itself is written as
            // is.
            this.WriteText(this.quoteChar + this.Escape(d) + this.quoteChar);
        }

        /// <summary>
        /// 문자열 출력
        /// </summary>
        /// <param name="y">출력 문자열</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteText(string y)
        {
            this.WriteString(y, false);
        }

        /// <summary>
        /// 문자열 출력
        /// </summary>
        /// <param name="y">출력 문자열</param>
        /// <param name="c">이스케이프 여부</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteString(string y, bool c)
        {
            if ( y != null && 0 < y.Length )
            {
                // Escaping applies only when requested, and Codec turns the final string into
                // bytes.
                string spw = c? this.Escape(y): y;
                this.WriteBytes(Codec.EncodeToBytes( spw));
            }
        }

        /// <summary>
        /// 바이트 출력 (스트림이 없으면 버퍼에 저장)
        /// </summary>
        /// <param name="r">바이트 배열</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WriteBytes(byte[] r)
        {
            // The flag is set even when the bytes are buffered, so indentation starts after the
            // first write in either case.
            this.hasOutput = true;
            if ( this.outputStream != null )
            {
                try
                {
                    this.outputStream.WriteBlock(r, 0, r.Length);
                }
                catch ( System.IO.IOException gy )
                {
                    // Stream write failures are wrapped in ProtocolException.
                    throw new ProtocolException(gy);
                }
            }
            else
            {
                // With no stream open, the bytes build up in the buffer that GetBuffer returns.
                this.outputBuffer.Append( r);
            }
        }

        /// <summary>
        /// 출력 스트림 종료
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloseOutput()
        {
            // A stream is closed only when closeOnFinish is set; otherwise it is left open and
            // only the reference is dropped.
            if ( this.closeOnFinish && this.outputStream != null )
            {
                try
                {
                    this.outputStream.CloseInner();
                }
                catch ( System.IO.IOException )
                {
                }
            }
            // The external stream reference is cleared too, so a later run needs SetExternalOutput
            // again. outputPath is kept, so the next action opens the file again.
            this.outputStream = null;
            this.externalStream = null;
            this.hasOutput = false;
        }

        /// <summary>
        /// 특수 문자 이스케이프
        /// </summary>
        /// <param name="a">입력문자열</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string Escape(string a)
        {
            // The replacements run in a fixed sequence over the whole string, and each later one
            // also sees text produced by earlier ones, so their order matters.
            a = a.Replace(StringTable.StringLookup.GetString(19504), StringTable.StringLookup.GetString(297132));
            a = a.Replace(StringTable.StringLookup.GetString(19518), StringTable.StringLookup.GetString(297108));
            a = a.Replace(StringTable.StringLookup.GetString(19524), StringTable.StringLookup.GetString(297120));
            a = a.Replace(StringTable.StringLookup.GetString(19306), StringTable.StringLookup.GetString(297146));
            a = a.Replace(StringTable.StringLookup.GetString(19320), StringTable.StringLookup.GetString(305644));
            return a;
        }

        /// <summary>
        /// Errors are passed to the owner's component when the constructor received one; otherwise
        /// they are discarded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void FireError(int errcode, string errstring)
        {
            if ( this.errorSink != null )
            {
                this.errorSink.FireError( errcode, errstring);
            }
        }
    }
}
